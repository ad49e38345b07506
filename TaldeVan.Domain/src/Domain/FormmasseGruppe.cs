using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TaldeVan.Shared.Logic.Tuples;
using static TaldeVan.Domain.MethodePunktbewertung;

namespace TaldeVan.Domain
{
    /// <summary>
    /// A moulding-material group of the assignment aids. Each group turns its answers into the
    /// options of the point rating they stand for; where the group asks nothing about a criterion,
    /// it fixes the option that the group's name implies. The standard's tables are not in the
    /// code, so these are the plainest readings of the names.
    /// </summary>
    public abstract class FormmasseGruppe : DomainModelBase
    {
        #region Enums of the group questions

        public enum ESchwindungsAnisotropieGruppe
        {
            OhneSchwindungsAnisotropie,
            BeiUnidirepTemp
        }

        /// <summary>
        /// The first two are offered without shrinkage anisotropy, the last two with it.
        /// </summary>
        public enum ESchwindungsAnisotropieBereich
        {
            VSchwindungKleiner0Komma5Prozent,
            VSchwindungGroesser0Komma5Prozent,
            VSchwindungGroesser0Komma5ProzentMitUnterschiedenMax10Prozent,
            VSchwindungGroesser0Komma5ProzentMitUnterschiedenGroesser10Prozent
        }

        /// <summary>
        /// Shrinkage of unfilled semi-crystalline thermoplastics; they stand for the point-rating
        /// shrinkage from "0,5% ... 1%" on.
        /// </summary>
        public enum EVerarbSchwindingOhneFuellUndVerstStoffe
        {
            VSchwindungKleiner1Prozent,
            VSchwindung1Bis2Prozent,
            VSchwindungGroesser2Prozent
        }

        /// <summary>
        /// Hardness of soft-elastic materials; they stand for the stiffness levels from
        /// "E &gt; 30 ... 1200 MPa" on.
        /// </summary>
        public enum EHaerte
        {
            HaerteShoreDGroesser35,
            HaerteShoreA50bis90,
            HaerteShoreAKleiner50
        }

        /// <summary>
        /// Shrinkage differences of thermosets; they stand for the three point-rating levels.
        /// </summary>
        public enum EDuroplasteSchwindungUnterschiede
        {
            AbweichungKleinerGleich10Prozent,
            AbweichungKleinerGleich20Prozent,
            AbweichungGroesser20Prozent
        }

        #endregion

        public MethodeZuordnungsHilfen.EFormmasseGruppe TypeOfFormmasseGruppe { get; set; }

        /// <summary>
        /// Null for a value that names no group.
        /// </summary>
        public static FormmasseGruppe CreateInstance(MethodeZuordnungsHilfen.EFormmasseGruppe typeOfFormmasseGruppe)
        {
            FormmasseGruppe formmasseGruppe;
            switch (typeOfFormmasseGruppe)
            {
                case MethodeZuordnungsHilfen.EFormmasseGruppe.AmorpheTp:
                    formmasseGruppe = new FmGruppeAmorpheThermoplaste();
                    break;
                case MethodeZuordnungsHilfen.EFormmasseGruppe.TeilkristallineTp:
                    formmasseGruppe = new FmGruppeTeilkristThermoplaste();
                    break;
                case MethodeZuordnungsHilfen.EFormmasseGruppe.WeichelastischeTpUndTpe:
                    formmasseGruppe = new FmGruppeWeichelastischeTpUndTpe();
                    break;
                case MethodeZuordnungsHilfen.EFormmasseGruppe.Lcp:
                    formmasseGruppe = new FmGruppeLCP();
                    break;
                case MethodeZuordnungsHilfen.EFormmasseGruppe.Gmt:
                    formmasseGruppe = new FmGruppeGMT();
                    break;
                case MethodeZuordnungsHilfen.EFormmasseGruppe.Duroplaste:
                    formmasseGruppe = new FmGruppeDuroplaste();
                    break;
                default:
                    return null;
            }

            formmasseGruppe.TypeOfFormmasseGruppe = typeOfFormmasseGruppe;
            return formmasseGruppe;
        }

        /// <summary>
        /// The answers of the group (the properties the group itself declares), as a List.
        /// </summary>
        public IEnumerable<KeyValuePair<string, object>> GetInputs()
        {
            return Inputs(GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(m => m.Name).ToArray());
        }

        public void SetInputs(IEnumerable<KeyValuePair<string, object>> inputs)
        {
            foreach (var input in inputs)
            {
                var property = GetType().GetProperty(input.Key);
                property.SetValue(this, ToType(input.Value, property.PropertyType));
            }
        }

        /// <summary>
        /// The point-rating options the answers stand for; null where an answer is missing.
        /// </summary>
        internal abstract ParamsPunktbewertung Punktbewertung();

        /// <summary>
        /// Shrinkage below 0.5 % is the first level, above it the second.
        /// </summary>
        protected static EVerarbeitungsSchwindung? Schwindung(bool? kleiner0Komma5Prozent)
        {
            if (kleiner0Komma5Prozent == null)
            {
                return null;
            }

            return kleiner0Komma5Prozent.Value ? EVerarbeitungsSchwindung.GroesserGleich05 : EVerarbeitungsSchwindung.WertZwischen05und1;
        }

        /// <summary>
        /// Shrinkage differences that can be compensated (or are small) are the first level, others
        /// the second.
        /// </summary>
        protected static ESchwindungsUnterschiede? Unterschiede(bool? gering)
        {
            if (gering == null)
            {
                return null;
            }

            return gering.Value ? ESchwindungsUnterschiede.Ca10Prozent : ESchwindungsUnterschiede.Ca20Prozent;
        }
    }
}
