/*
 * Gathers processing shrinkage values from molding materials and lists the manufacturing processes
 * behind a set of processing property values. GetVerarbeitungsSchwindungsWerte pairs each matching
 * value with its material and a Useable flag; CreateListOfPossibleFertigungsverfahren turns
 * property values into distinct process names in German or English.
 */
#region Using Directives

using TaldeVan.DataModel.Core;

using System.Collections.Generic;
using System.Linq;
using System;

#endregion

namespace TaldeVan.Shared.Domain
{
    public class DmVerarbeitungsSchwindungsWert
    {
        #region Enties

        public VerarbeitungsEigenschaftsWerte VerarbeitungsEigenschaftsWert { get; set; }
        public FormStoffe FormStoff { get; set; }
        public bool Useable { get; set; }

        #endregion

        #region BeforeUI

        public static List<DmVerarbeitungsSchwindungsWert> GetVerarbeitungsSchwindungsWerte(List<FormStoffe> formStoffe, bool demoVersion)
        {
            List<DmVerarbeitungsSchwindungsWert> dmVerarbeitungsSchwindungsWert = new List<DmVerarbeitungsSchwindungsWert>();
            int i = 0;

            foreach (var formStoff in formStoffe)
            {
                foreach (var verarbeitungsEigenschaftsWert in formStoff.VerarbeitungsEigenschaftsWerte)
                {
                    if (verarbeitungsEigenschaftsWert.VerarbeitungsEigenschaften.Bezeichnung == "Verarbeitungsschwindung")
                    {
                        // In demo mode only every fifth match is usable; the counter runs across
                        // all materials, so matches 0, 5 and 10 are usable and 1 to 4 are not.
                        // Outside demo mode every match is usable.
                        bool useable = (!demoVersion || (i++%5==0));

                        dmVerarbeitungsSchwindungsWert.Add(new DmVerarbeitungsSchwindungsWert
                        {
                            FormStoff = formStoff,
                            Useable = useable,
                            VerarbeitungsEigenschaftsWert = verarbeitungsEigenschaftsWert
                        });
                    }
                }
            }

            return dmVerarbeitungsSchwindungsWert;
        }

        public static List<string> CreateListOfPossibleFertigungsverfahren(string language, List<VerarbeitungsEigenschaftsWerte> verarbeitungsEigenschaftsWerte)
        {
            List<string> fertigungsverfahren = new List<string>();

            // Any language starting with "de" picks German names; all others get English.
            if (language.StartsWith("de"))
            {
                fertigungsverfahren.AddRange(verarbeitungsEigenschaftsWerte.Select(m => m.VerarbeitungsEigenschaften.Fertigungsverfahren.Bezeichnung));
            }
            else
            {
                fertigungsverfahren.AddRange(verarbeitungsEigenschaftsWerte.Select(m => m.VerarbeitungsEigenschaften.Fertigungsverfahren.BezeichnungEn));
            }

            
            // GroupBy removes duplicate names, keeping each at the position of its first
            // appearance.
            return fertigungsverfahren.GroupBy(m => m).ToList().Select(x => x.Key).ToList();
        }

        #endregion
    }
}
