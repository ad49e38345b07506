using TaldeVan.Shared.Logic;

namespace TaldeVan.Domain
{
    /// <summary>
    /// Assignment aids: the user picks a moulding-material group and answers its questions.
    /// </summary>
    public class MethodeZuordnungsHilfen : ZuordnungsMethode
    {
        /// <summary>
        /// 0 is left free: a project saved without a group stores 0, from which CreateInstance
        /// makes no group.
        /// </summary>
        public enum EFormmasseGruppe
        {
            AmorpheTp = 1,
            TeilkristallineTp,
            WeichelastischeTpUndTpe,
            Lcp,
            Gmt,
            Duroplaste
        }

        public FormmasseGruppe FormMasseGruppe { get; set; }

        internal override int? GetToleranzGruppe(out int? p1, out int? p2, out int? p3, out int? p4)
        {
            if (FormMasseGruppe == null)
            {
                p1 = p2 = p3 = p4 = null;
                return null;
            }

            return DinIso20457.GetToleranzGruppe(FormMasseGruppe, out p1, out p2, out p3, out p4);
        }
    }
}
