/*
 * Copies project and scoring-method data between domain objects. MapDataContainerProjectToProject
 * copies the project fields into an existing destination and rebuilds its FormmasseGruppe from the
 * source's group type. It then copies either the point-scoring choices or the group inputs,
 * depending on the source's method type. The other public mappers move the four scoring choices
 * between a MethodePunktbewertung and a ParamsPunktbewertung, one in each direction.
 */
using TaldeVan.Domain;
using TaldeVan.Shared.Logic.Tuples;

namespace TaldeVan.Ui.Provider
{
    public class DataMapper
    {
        /// <summary>
        /// Only members of dest are assigned, so the caller's reference still points at the same
        /// object afterwards.
        /// </summary>
        public void MapDataContainerProjectToProject(DmProject source, ref DmProject dest)
        {
            dest.ApplicationVersion = source.ApplicationVersion;
            dest.Bearbeiter = source.Bearbeiter;
            dest.Name = source.Name;
            dest.Beschreibung = source.Beschreibung;
            dest.EntscheidungenRealisierbareTolReihe = source.EntscheidungenRealisierbareTolReihe;
            dest.Erzeugt = source.Erzeugt;
            dest.Formmasse = source.Formmasse;
            dest.LetzteBearbeitung = source.LetzteBearbeitung;
            // A null group type gives a null group; otherwise a fresh instance is created, which
            // MapFormMasseGruppe below fills with the source's inputs.
            dest.FormMasseGruppe = source.TypeOfFormmasseGruppe == null ? null : FormmasseGruppe.CreateInstance(source.TypeOfFormmasseGruppe.Value);
            // The destination method is cast with as; if it is not a MethodePunktbewertung the
            // cast yields null and nothing is copied.
            if (source.ZuordnungsMethode is MethodePunktbewertung)
                MapPunktBewertungsMethode(source.ZuordnungsMethode as MethodePunktbewertung, dest.ZuordnungsMethode as MethodePunktbewertung);
            else
                MapFormMasseGruppe(source.FormMasseGruppe, dest.FormMasseGruppe);
            dest.ReadOnlyToleranzreihe = source.ReadOnlyToleranzreihe;
        }

        private void MapFormMasseGruppe(FormmasseGruppe source, FormmasseGruppe dest)
        {
            // Returns without copying when either group is missing, for example when the source
            // project had no group type.
            if (source == null || dest == null) return;
            dest.TypeOfFormmasseGruppe = source.TypeOfFormmasseGruppe;
            dest.SetInputs(source.GetInputs());
        }

        public void MapPunktBewertungsMethode(MethodePunktbewertung source, MethodePunktbewertung dest)
        {
            if (dest == null || source == null) return;
            dest.RangeOfVerarbeitungsSchwindung = source.RangeOfVerarbeitungsSchwindung;
            dest.TypeOfFertigungsverfahren = source.TypeOfFertigungsverfahren;
            dest.TypeOfFormstoffSteifigkeit = source.TypeOfFormstoffSteifigkeit;
            dest.TypeOfSchwindungsUnterschiede = source.TypeOfSchwindungsUnterschiede;
        }

        public void MapBewertungsMethode(MethodePunktbewertung source, ParamsPunktbewertung dest)
        {
            if (dest == null || source == null) return;
            // The source calls this value a range and the destination a type; the same value is
            // moved across.
            dest.TypeOfVerarbeitungsSchwindung = source.RangeOfVerarbeitungsSchwindung;
            dest.TypeOfFertigungsverfahren = source.TypeOfFertigungsverfahren;
            dest.TypeOfFormstoffSteifigkeit = source.TypeOfFormstoffSteifigkeit;
            dest.TypeOfSchwindungsUnterschiede = source.TypeOfSchwindungsUnterschiede;
        }

        /// <summary>
        /// Does nothing when dest is not a MethodePunktbewertung. When it is, source is read
        /// without a null check and must be non-null.
        /// </summary>
        public static void MapFromPayloadData(ParamsPunktbewertung source, ZuordnungsMethode dest)
        {
            var mpunkt = dest as MethodePunktbewertung;
            if (mpunkt != null)
            {
                mpunkt.TypeOfFormstoffSteifigkeit = source.TypeOfFormstoffSteifigkeit;
                mpunkt.RangeOfVerarbeitungsSchwindung = source.TypeOfVerarbeitungsSchwindung;
                mpunkt.TypeOfSchwindungsUnterschiede = source.TypeOfSchwindungsUnterschiede;
                mpunkt.TypeOfFertigungsverfahren = source.TypeOfFertigungsverfahren;
            }
        }
    }
}
