/*
 * Tests the shared domain helpers that build the complete short code of a moulding compound from
 * its polymer and additive shares, and that pick shrinkage values and manufacturing process names
 * out of processing property values. The two static builders, Formstoff and Wert, assemble object
 * graphs holding only the fields these helpers read, so each case states its inputs in one line.
 * The expected strings show the joining rules for both languages, and the shrinkage case shows
 * which entries the demo mode leaves usable.
 */
using System.Collections.Generic;
using System.Linq;
using TaldeVan.DataModel.Core;
using TaldeVan.Shared.Domain;
using Xunit;

namespace TaldeVan.Tests.Domain
{
    public class SharedDomainTests
    {
        /// <summary>
        /// Gives the polymer its German and English codes and adds one additive share per tuple; a
        /// null bis stands for a single percentage rather than a range.
        /// </summary>
        static FormStoffe Formstoff(string kuerzel, string kuerzelEn, params (string zusatz, double von, double? bis)[] anteile)
        {
            var formStoff = new FormStoffe { Polymere = new Polymere { Kuerzel = kuerzel, KuerzelEn = kuerzelEn } };
            foreach (var anteil in anteile)
            {
                formStoff.ZusatzStoffAnteile.Add(new ZusatzStoffAnteile { ZusatzStoffe = new ZusatzStoffe { Kuerzel = anteil.zusatz }, ProzentVon = anteil.von, ProzentBis = anteil.bis });
            }
            return formStoff;
        }

        [Fact]
        public void KurzzeichenKomplett_JoinsPolymerAndAdditives()
        {
            Assert.Equal("PA66", DmFormstoff.GetKurzzeichenKomplett(Formstoff("PA66", "PA66"), "de"));
            // A single additive follows the polymer after a hyphen, and its whole-number share is
            // written without decimals: GF with 30 gives "GF30".
            Assert.Equal("PA66-GF30", DmFormstoff.GetKurzzeichenKomplett(Formstoff("PA66", "PA66", ("GF", 30, null)), "de"));
            // Two or more additives are bracketed and joined by "+"; a range is written as von/bis
            // ("GF10/30"), and a fractional share keeps its decimals ("MD15.5").
            Assert.Equal("PBT-(GF10/30+MD15.5)", DmFormstoff.GetKurzzeichenKomplett(Formstoff("PBT", "PBT", ("GF", 10, 30), ("MD", 15.5, null)), "de"));
            // The " FR" suffix of the polymer code moves behind the additive part.
            Assert.Equal("PA66-GF30 FR", DmFormstoff.GetKurzzeichenKomplett(Formstoff("PA66 FR", "PA66 FR", ("GF", 30, null)), "en"));
            // For "en" a null English code falls back to the German code.
            Assert.Equal("PE-HD", DmFormstoff.GetKurzzeichenKomplett(Formstoff("PE-HD", null), "en"));
            Assert.Equal("HDPE", DmFormstoff.GetKurzzeichenKomplett(Formstoff("PE-HD", "HDPE"), "en"));
        }

        static VerarbeitungsEigenschaftsWerte Wert(string eigenschaft, string verfahren, string verfahrenEn)
        {
            return new VerarbeitungsEigenschaftsWerte
            {
                VerarbeitungsEigenschaften = new VerarbeitungsEigenschaften
                {
                    Bezeichnung = eigenschaft,
                    Fertigungsverfahren = new Fertigungsverfahren { Bezeichnung = verfahren, BezeichnungEn = verfahrenEn },
                },
            };
        }

        [Fact]
        public void VerarbeitungsSchwindungsWerte_TakeOnlyShrinkage_AndTheDemoEveryFifth()
        {
            // Each of the six compounds carries one shrinkage value and one other property, so a
            // count of six in full mode shows that the other property is dropped.
            var formStoffe = Enumerable.Range(0, 6).Select(i =>
            {
                var formStoff = new FormStoffe();
                formStoff.VerarbeitungsEigenschaftsWerte.Add(Wert("Verarbeitungsschwindung", "Spritzgießen", "Injection moulding"));
                formStoff.VerarbeitungsEigenschaftsWerte.Add(Wert("ShoreHaerte", "Spritzgießen", "Injection moulding"));
                return formStoff;
            }).ToList();

            var full = DmVerarbeitungsSchwindungsWert.GetVerarbeitungsSchwindungsWerte(formStoffe, false);
            var demo = DmVerarbeitungsSchwindungsWert.GetVerarbeitungsSchwindungsWerte(formStoffe, true);

            Assert.Equal(6, full.Count);
            Assert.All(full, m => Assert.True(m.Useable));
            // In demo mode only the entries at indexes 0 and 5 stay usable.
            Assert.Equal(new[] { true, false, false, false, false, true }, demo.Select(m => m.Useable));
        }

        [Fact]
        public void PossibleFertigungsverfahren_AreNamedPerLanguage_WithoutRepeats()
        {
            var werte = new List<VerarbeitungsEigenschaftsWerte>
            {
                Wert("Verarbeitungsschwindung", "Spritzgießen", "Injection moulding"),
                Wert("Verarbeitungsschwindung", "Pressen", "Compression moulding"),
                Wert("Verarbeitungsschwindung", "Spritzgießen", "Injection moulding"),
            };

            // The repeated injection moulding entry appears once and first-seen order is kept;
            // "de-DE" yields the German names and "en" the English ones.
            Assert.Equal(new[] { "Spritzgießen", "Pressen" }, DmVerarbeitungsSchwindungsWert.CreateListOfPossibleFertigungsverfahren("de-DE", werte));
            Assert.Equal(new[] { "Injection moulding", "Compression moulding" }, DmVerarbeitungsSchwindungsWert.CreateListOfPossibleFertigungsverfahren("en", werte));
        }
    }
}
