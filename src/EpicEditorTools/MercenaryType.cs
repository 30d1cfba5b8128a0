/*
 * Declares two editor enums: one with explicit values spaced ten apart, one numbered implicitly
 * from zero.
 */
namespace EpicEditorTools
{
    public enum TransClass
    {
        /// <summary>
        /// Values run 11, 21, 31, 41, so casting any other integer gives an unnamed value.
        /// </summary>
        ELIZABETH = 11,
        SONOKONG = 21,
        TAN = 31,
        RIHUL = 41,
    }

    public enum MercenaryType
    {
        /// <summary>
        /// Numbering starts at zero in declared order, so reordering members changes their integer
        /// values.
        /// </summary>
        GoblinWarrior,
        Celena,
        Bee,
        GoblinReaper,
        Shen,
        Doonchi,
        Beetle,
        PonkiC,
        Chicaca,
        Tray,
        Betty,
        Garura,
        Warchunze,
        Cherno,
        Lyuker,
        Ain,
        Zhda,
        Tobor,
        Riderponki,
        Battaley,
        Nokong,
        Ruawu,
        Egam,
        Mio,
        Cana,
        Ifriman
    }
}
