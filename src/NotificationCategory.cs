/*
 * Serializable category codes with implicit values 0 to 20 in declaration order, so inserting a
 * member renumbers every later one.
 */
using System;

    [Serializable]
    public enum NotificationCategory
    {
        MAR,
        ACHV,
        PROMO,
        ALERT,
        GRJ,
        GMJ,
        SBI,
        INS,
        PROMOCODE,
        FPW,
        GMR,
        LVL,
        UNLOCK,
        LVLXP,
        LYLT,
        GUSTCON,
        MORECOINS,
        ONROLL,
        LOWCOINS,
        PROTIP,
        HAPPYHOURS
    }
