/*
 * Exercises the DIN ISO 20457 demo-version provider through the Prism service container. In demo
 * mode it limits nominal sizes, clears the Formpressen process from a point-rating method and
 * refuses some compound groups in the method view. After SetAsFullVersion(true), the same inputs
 * all pass unchanged.
 */
using TaldeVan.Domain;
using TaldeVan.Shared.Logic;
using TaldeVan.Shared.Ui.Provider;
using TaldeVan.Shared.Ui.ViewModels;
using Telvibex.PrismServices;
using Xunit;
using static TaldeVan.Domain.MethodeZuordnungsHilfen;
using static TaldeVan.Domain.ZuordnungsMethode;

namespace TaldeVan.Tests.Ui
{
    public class DemoVersionProviderTests
    {
        [Fact]
        public void DemoLimitsHoldUntilTheLicenceDeclaresTheFullVersion()
        {
            // The provider is registered and then resolved, so the test works on the object the
            // container hands out.
            PrismServiceManager.Instance.RegisterInstance(new DinIso20457DemoVersionProvider());
            var provider = PrismServiceManager.Instance.Resolve<DinIso20457DemoVersionProvider>();

            // Demo: nominal sizes 5 ... 55 only, as ItemNennmaßViewModel asks.
            Assert.False(provider.FullVersion);
            // The bounds are inclusive: 55 within 5 to 55 passes and comes back as it is, 56 fails
            // with a null result, and a null size is accepted.
            Assert.True(provider.CheckMaß(55, 5, 55, out var masz));
            Assert.Equal(55, masz);
            Assert.False(provider.CheckMaß(56, 5, 55, out masz));
            Assert.Null(masz);
            Assert.True(provider.CheckMaß(null, 5, 55, out _));

            var methode = new MethodePunktbewertung
            {
                TypeOfFertigungsverfahren = EFertigungsVerfahren.Formpressen,
                TypeOfFormstoffSteifigkeit = MethodePunktbewertung.EFormstoffSteifigkeit.EModulGroesser1200
            };
            // The demo clears the manufacturing process but keeps the stiffness choice.
            provider.SetDemoVersionForPunktbewertung(ref methode);
            Assert.Null(methode.TypeOfFertigungsverfahren);
            Assert.NotNull(methode.TypeOfFormstoffSteifigkeit);

            // The group chosen in the method view, with the owner's callback as TaldeVanProjectViewModel
            // attaches it: a refused group leaves the project without a group and a TG.
            var methodeEdit = new BewertungsMethodeEditViewModel();
            FormmasseGruppe projektGruppe = null;
            // Only this callback assigns projektGruppe, so its null value after the refusal shows
            // that the callback was called again with null.
            methodeEdit.OnGetToleranzGruppe_ZuordnungsHilfe += m =>
            {
                projektGruppe = m;
                return DinIso20457.GetToleranzGruppe(m, out _, out _, out _, out _);
            };
            methodeEdit.FormmasseGruppe = EFormmasseGruppe.Lcp;
            Assert.Equal(EFormmasseGruppe.Lcp, projektGruppe?.TypeOfFormmasseGruppe);
            // Gmt is refused in demo mode, which leaves the group, the project group and the
            // tolerance group all null.
            methodeEdit.FormmasseGruppe = EFormmasseGruppe.Gmt;
            Assert.Null(methodeEdit.FormmasseGruppe);
            Assert.Null(projektGruppe);
            Assert.Null(methodeEdit.ToleranzGruppe);

            provider.SetAsFullVersion(true);
            // As the full version, the size 1000 passes even though it lies above the demo maximum
            // of 55.
            Assert.True(provider.CheckMaß(1000, 5, 55, out masz));
            Assert.Equal(1000, masz);
            methode.TypeOfFertigungsverfahren = EFertigungsVerfahren.Formpressen;
            provider.SetDemoVersionForPunktbewertung(ref methode);
            Assert.Equal(EFertigungsVerfahren.Formpressen, methode.TypeOfFertigungsverfahren);
            methodeEdit.FormmasseGruppe = EFormmasseGruppe.Gmt;
            Assert.Equal(EFormmasseGruppe.Gmt, projektGruppe?.TypeOfFormmasseGruppe);
        }
    }
}
