/*
 * Base of the two ways of finding the tolerance group. Each subclass implements GetToleranzGruppe,
 * which returns the group and fills the four single ratings. Each public query here calls it
 * afresh and keeps only the part it needs. The static AsText methods turn point-rating options
 * into localized texts from Resources, which the edit view model's choice lists show.
 */
using TaldeVan.Language.Properties;

namespace TaldeVan.Domain
{
    /// <summary>
    /// A way of finding the tolerance group: the point rating of DIN ISO 20457 or its assignment
    /// aids. Both give the single ratings P1 (stiffness), P2 (processing shrinkage), P3 (shrinkage
    /// differences) and P4 (process) from which DinIso20457 takes the group.
    /// </summary>
    public abstract class ZuordnungsMethode : DomainModelBase
    {
        /// <summary>
        /// In the order the screens offer them. Rotationsform is the second name of Rotationsformen.
        /// </summary>
        public enum EFertigungsVerfahren
        {
            /// <summary>
            /// Order matters: DinIso20457.Punkte scores a value's place from 1, so Spritzgießen (0)
            /// gives P4 = 1 and Rotationsformen (5) gives 6. Moving or inserting a member changes
            /// the ratings.
            /// </summary>
            Spritzgießen,
            Spritzprägen,
            Spritzpressen,
            Formpressen,
            Fließpressen,
            Rotationsformen,

            /// <summary>
            /// The alias shares value 5, so it rates and displays exactly like Rotationsformen.
            /// Enum.GetValues lists that value twice, which is why the view model's Tuples removes
            /// duplicates.
            /// </summary>
            Rotationsform = Rotationsformen
        }

        /// <summary>
        /// True once the inputs give a tolerance group.
        /// </summary>
        public bool AllInputsValid()
        {
            // A missing option makes the nullable sum in DinIso20457 null, so this is false until
            // all four are chosen. Rotationsformen is the exception: it returns the coarsest group
            // early and counts as valid even with the other three empty.
            return GetToleranzGruppe(out _, out _, out _, out _) != null;
        }

        public int? BewertungDerFormstoffSteifigkeit()
        {
            // Each call runs the full rating. P1 can be set while the group is null: choosing only
            // EModulGroesser1200 gives p1 = 1 but no group.
            GetToleranzGruppe(out var p1, out _, out _, out _);
            return p1;
        }

        public int? BewertungRechenwertVerarbeitungsSchwindung()
        {
            GetToleranzGruppe(out _, out var p2, out _, out _);
            return p2;
        }

        public int? BewertungSchwindungsunterschiede()
        {
            GetToleranzGruppe(out _, out _, out var p3, out _);
            return p3;
        }

        /// <summary>
        /// The tolerance group number (TG1 = 1) and the single ratings; null where inputs are
        /// missing.
        /// </summary>
        internal abstract int? GetToleranzGruppe(out int? p1, out int? p2, out int? p3, out int? p4);

        public static string GetFertigungsverfahrenAsText(EFertigungsVerfahren? value)
        {
            // Null and any value outside the enum fall through to default and give null. The alias
            // Rotationsform reaches the Rotationsformen case, being the same value.
            switch (value)
            {
                case EFertigungsVerfahren.Spritzgießen:
                    return Resources.Spritzgiessen;
                case EFertigungsVerfahren.Spritzprägen:
                    return Resources.Spritzprägen;
                case EFertigungsVerfahren.Spritzpressen:
                    return Resources.Spritzpressen;
                case EFertigungsVerfahren.Formpressen:
                    return Resources.Formpressen;
                case EFertigungsVerfahren.Fließpressen:
                    return Resources.Fliesspressen;
                case EFertigungsVerfahren.Rotationsformen:
                    return Resources.Rotationsformen;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same pattern for the stiffness options: null or an unknown value gives null.
        /// </summary>
        public static string SteifigkeitUndHaerteAsText(MethodePunktbewertung.EFormstoffSteifigkeit? value)
        {
            switch (value)
            {
                case MethodePunktbewertung.EFormstoffSteifigkeit.EModulGroesser1200:
                    return Resources.EModulGroesser1200;
                case MethodePunktbewertung.EFormstoffSteifigkeit.EModulGroesser30Bis1200:
                    return Resources.EModulGroesser30Bis1200;
                case MethodePunktbewertung.EFormstoffSteifigkeit.EModul3bis30:
                    return Resources.EModul3bis30;
                case MethodePunktbewertung.EFormstoffSteifigkeit.EModulKleiner3:
                    return Resources.EModulKleiner3;
                default:
                    return null;
            }
        }

        public static string VerarbeitungsschwindungAsText(MethodePunktbewertung.EVerarbeitungsSchwindung? value)
        {
            switch (value)
            {
                case MethodePunktbewertung.EVerarbeitungsSchwindung.GroesserGleich05:
                    return Resources.__0_5_;
                case MethodePunktbewertung.EVerarbeitungsSchwindung.WertZwischen05und1:
                    return Resources._0_5______1_;
                case MethodePunktbewertung.EVerarbeitungsSchwindung.WertZwischen1und2:
                    return Resources.__1______2_;
                case MethodePunktbewertung.EVerarbeitungsSchwindung.KleinerGleich2:
                    return Resources.__2_;
                default:
                    return null;
            }
        }

        public static string SchwindungsunterschiedeAsText(MethodePunktbewertung.ESchwindungsUnterschiede? value)
        {
            switch (value)
            {
                // Cases follow the enum order, which is also the order in which DinIso20457 scores
                // P3 from 1 to 3.
                case MethodePunktbewertung.ESchwindungsUnterschiede.Ca10Prozent:
                    return Resources.SchwUnterschiedeCa10Prozent;
                case MethodePunktbewertung.ESchwindungsUnterschiede.Ca20Prozent:
                    return Resources.SchwUnterschiedeCa20Prozent;
                case MethodePunktbewertung.ESchwindungsUnterschiede.GroesserGleich30Prozent:
                    return Resources.SchwUnterschiedeGroesserGleich30Prozent;
                default:
                    return null;
            }
        }
    }
}
