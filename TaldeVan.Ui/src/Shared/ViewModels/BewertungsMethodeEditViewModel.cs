/*
 * Holds the inputs of one assignment method and keeps ToleranzGruppe current. Each point-rating
 * setter writes into the shared ParamsPunktbewertung, then asks the owner through the matching
 * event. Choosing a moulding material group builds a fresh group, passes it through the demo check
 * and hands it to the owner. With no handler subscribed the group becomes null. The choice lists
 * are rebuilt from the enums and Resources on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Telvibex.MVVM;
using Telvibex.PrismServices;
using TaldeVan.Domain;
using TaldeVan.Language.Properties;
using TaldeVan.Shared.Logic.Tuples;
using TaldeVan.Shared.Ui.Provider;

namespace TaldeVan.Shared.Ui.ViewModels
{
    /// <summary>
    /// Edits the inputs of one assignment method: the four point-rating options, or the moulding
    /// material group of the assignment aids. The owner computes the tolerance group through the
    /// OnGetToleranzGruppe_* callbacks; their result is shown as ToleranzGruppe. Choices outside
    /// the demo limits are dropped by the demo-version provider.
    /// </summary>
    public class BewertungsMethodeEditViewModel : BaseViewmodel
    {
        /// <summary>
        /// Resolved once when the view model is built. Its FullVersion decides whether the setters
        /// below drop a choice.
        /// </summary>
        private readonly DinIso20457DemoVersionProvider _demoVersionProvider = PrismServiceManager.Instance.Resolve<DinIso20457DemoVersionProvider>();
        private ICommand _cmdToleranzGruppeBestimmen;
        private FormmasseGruppe _formmasseGruppe;
        /// <summary>
        /// One result shared by both methods: whichever path rated last sets it.
        /// </summary>
        private int? _toleranzGruppe;

        /// <summary>
        /// With several handlers, Invoke returns only the last handler's result; with none, the
        /// result is null.
        /// </summary>
        public event Func<ParamsPunktbewertung, int?> OnGetToleranzGruppe_Punktbewertung;

        public event Func<FormmasseGruppe, int?> OnGetToleranzGruppe_ZuordnungsHilfe;

        /// <summary>
        /// The same instance lasts as long as the view model. The setters write into it, and the
        /// owner receives this instance, not a copy, on every rating.
        /// </summary>
        public ParamsPunktbewertung ParamsPunktbewertung { get; } = new ParamsPunktbewertung();

        #region Choices

        /// <summary>
        /// A new list on every read. Tuples removes the Rotationsform alias, so six processes are
        /// offered, in value order.
        /// </summary>
        public List<KeyValuePair<ZuordnungsMethode.EFertigungsVerfahren, string>> PossibleFertigungsVerfahrenTuples
            => Tuples<ZuordnungsMethode.EFertigungsVerfahren>(m => ZuordnungsMethode.GetFertigungsverfahrenAsText(m));

        public List<KeyValuePair<MethodePunktbewertung.EFormstoffSteifigkeit, string>> PossibleFormstoffSteifigkeitTuples
            => Tuples<MethodePunktbewertung.EFormstoffSteifigkeit>(m => ZuordnungsMethode.SteifigkeitUndHaerteAsText(m));

        public List<KeyValuePair<MethodePunktbewertung.EVerarbeitungsSchwindung, string>> PossibleVerarbeitungsSchwindungTuples
            => Tuples<MethodePunktbewertung.EVerarbeitungsSchwindung>(m => ZuordnungsMethode.VerarbeitungsschwindungAsText(m));

        public List<KeyValuePair<MethodePunktbewertung.ESchwindungsUnterschiede, string>> PossibleSchwindungsUnterschiedeTuples
            => Tuples<MethodePunktbewertung.ESchwindungsUnterschiede>(m => ZuordnungsMethode.SchwindungsunterschiedeAsText(m));

        /// <summary>
        /// Built by hand in enum order; the free value 0 is not offered.
        /// </summary>
        public List<KeyValuePair<MethodeZuordnungsHilfen.EFormmasseGruppe, string>> PossibleFormmasseGruppeTuples
            => new List<KeyValuePair<MethodeZuordnungsHilfen.EFormmasseGruppe, string>>
            {
                new KeyValuePair<MethodeZuordnungsHilfen.EFormmasseGruppe, string>(MethodeZuordnungsHilfen.EFormmasseGruppe.AmorpheTp, Resources.FmGruppeAmorpheTP),
                new KeyValuePair<MethodeZuordnungsHilfen.EFormmasseGruppe, string>(MethodeZuordnungsHilfen.EFormmasseGruppe.TeilkristallineTp, Resources.FmGruppeTeilkristallTp),
                new KeyValuePair<MethodeZuordnungsHilfen.EFormmasseGruppe, string>(MethodeZuordnungsHilfen.EFormmasseGruppe.WeichelastischeTpUndTpe, Resources.WeichelastTp_TPE),
                new KeyValuePair<MethodeZuordnungsHilfen.EFormmasseGruppe, string>(MethodeZuordnungsHilfen.EFormmasseGruppe.Lcp, Resources.FmGruppeLCP),
                new KeyValuePair<MethodeZuordnungsHilfen.EFormmasseGruppe, string>(MethodeZuordnungsHilfen.EFormmasseGruppe.Gmt, Resources.FmGruppeGMT),
                new KeyValuePair<MethodeZuordnungsHilfen.EFormmasseGruppe, string>(MethodeZuordnungsHilfen.EFormmasseGruppe.Duroplaste, Resources.FmGruppeDuroplaste)
            };

        #endregion

        #region Point rating

        public ZuordnungsMethode.EFertigungsVerfahren? FertigungsVerfahren
        {
            get { return ParamsPunktbewertung.TypeOfFertigungsverfahren; }
            set
            {
                // The demo provider works on a MethodePunktbewertung, so the value is wrapped in a
                // throwaway one. In the demo any process but Spritzgießen comes back null, so the
                // getter shows no choice and the rating gets no P4.
                var methode = new MethodePunktbewertung { TypeOfFertigungsverfahren = value };
                _demoVersionProvider.SetDemoVersionForPunktbewertung(ref methode);
                ParamsPunktbewertung.TypeOfFertigungsverfahren = methode.TypeOfFertigungsverfahren;
                UpdateToleranzGruppe_Punktbewertung(nameof(FertigungsVerfahren));
            }
        }

        public MethodePunktbewertung.EFormstoffSteifigkeit? FormstoffSteifigkeit
        {
            get { return ParamsPunktbewertung.TypeOfFormstoffSteifigkeit; }
            set
            {
                // The other three options pass no demo check and are rated as given.
                ParamsPunktbewertung.TypeOfFormstoffSteifigkeit = value;
                UpdateToleranzGruppe_Punktbewertung(nameof(FormstoffSteifigkeit));
            }
        }

        public MethodePunktbewertung.EVerarbeitungsSchwindung? VerarbeitungsSchwindung
        {
            get { return ParamsPunktbewertung.TypeOfVerarbeitungsSchwindung; }
            set
            {
                ParamsPunktbewertung.TypeOfVerarbeitungsSchwindung = value;
                UpdateToleranzGruppe_Punktbewertung(nameof(VerarbeitungsSchwindung));
            }
        }

        public MethodePunktbewertung.ESchwindungsUnterschiede? SchwindungsUnterschiede
        {
            get { return ParamsPunktbewertung.TypeOfSchwindungsUnterschiede; }
            set
            {
                ParamsPunktbewertung.TypeOfSchwindungsUnterschiede = value;
                UpdateToleranzGruppe_Punktbewertung(nameof(SchwindungsUnterschiede));
            }
        }

        #endregion

        #region Assignment aids

        /// <summary>
        /// Choosing a group starts it with no answers; the group's questions are answered on the
        /// project's group screen, then CmdToleranzGruppeBestimmen rates them.
        /// </summary>
        public MethodeZuordnungsHilfen.EFormmasseGruppe? FormmasseGruppe
        {
            // Null both when no group is held and after the demo dropped one.
            get { return _formmasseGruppe?.TypeOfFormmasseGruppe; }
            set
            {
                // The null check matters: SetDemoVersionForFormmasseGruppe reads
                // TypeOfFormmasseGruppe of the group it gets and would fail on null.
                var formmasseGruppe = value == null ? null : TaldeVan.Domain.FormmasseGruppe.CreateInstance(value.Value);
                if (formmasseGruppe != null)
                {
                    _demoVersionProvider.SetDemoVersionForFormmasseGruppe(ref formmasseGruppe);
                }

                // Also called with null, which clears the group and the tolerance group at the
                // owner.
                MapToViewModel_FormmasseGruppe(formmasseGruppe);
            }
        }

        public ICommand CmdToleranzGruppeBestimmen
        {
            get
            {
                // Re-rates the group already held, so answers changed on that same instance are
                // counted. Enabled only while a group is held; created on the first read and
                // reused after.
                return _cmdToleranzGruppeBestimmen ?? (_cmdToleranzGruppeBestimmen = new RelayCommand(
                           m => MapToViewModel_FormmasseGruppe(_formmasseGruppe), m => _formmasseGruppe != null));
            }
        }

        #endregion

        public int? ToleranzGruppe
        {
            get { return _toleranzGruppe; }
            private set { SetField(ref _toleranzGruppe, value); }
        }

        /// <summary>
        /// Shows the options set in ParamsPunktbewertung and rates them.
        /// </summary>
        public void MapToViewModelMembers_ParameterPunktbewertung()
        {
            // Rating once through the process property is enough, since the rating reads all four
            // options from ParamsPunktbewertung; the other three only need their notices.
            UpdateToleranzGruppe_Punktbewertung(nameof(FertigungsVerfahren));
            OnPropertyChanged(nameof(FormstoffSteifigkeit));
            OnPropertyChanged(nameof(VerarbeitungsSchwindung));
            OnPropertyChanged(nameof(SchwindungsUnterschiede));
        }

        /// <summary>
        /// Shows the group and has the owner rate it; a group the demo refused reaches the owner
        /// as null, so the owner holds no group and no tolerance group either.
        /// </summary>
        public void MapToViewModel_FormmasseGruppe(FormmasseGruppe formmasseGruppe)
        {
            // Stored before the notice so the FormmasseGruppe getter already returns the new
            // group's type.
            _formmasseGruppe = formmasseGruppe;
            ToleranzGruppe = OnGetToleranzGruppe_ZuordnungsHilfe?.Invoke(formmasseGruppe);
            OnPropertyChanged(nameof(FormmasseGruppe));
        }

        private void UpdateToleranzGruppe_Punktbewertung(string propertyName)
        {
            ToleranzGruppe = OnGetToleranzGruppe_Punktbewertung?.Invoke(ParamsPunktbewertung);
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Every value of the enum once (aliases give the same value), with its text.
        /// </summary>
        private static List<KeyValuePair<T, string>> Tuples<T>(Func<T, string> text)
        {
            // Enum.GetValues returns every member, aliases included, sorted by value.
            // EFertigungsVerfahren gives seven entries, Rotationsformen twice at 5, and after
            // Distinct six remain.
            return Enum.GetValues(typeof(T)).Cast<T>().Distinct().Select(m => new KeyValuePair<T, string>(m, text(m))).ToList();
        }
    }
}
