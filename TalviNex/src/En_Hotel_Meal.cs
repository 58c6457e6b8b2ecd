/*
 * Maps meal plan codes to fixed numbers 0 to 24 and to display text held in
 * System.ComponentModel.Description attributes. The numbers are explicit, so members can be
 * reordered without changing them, but a new member needs an unused number. ToString returns the
 * code, such as BB; the text "Bed & Breakfast" is only reachable by reading the attribute through
 * reflection.
 */
using System;

namespace TalviNex
{
    public enum En_Hotel_Meal
    {
        [System.ComponentModel.Description("Bed & Breakfast and 1 day Half Board")]
        AM = 0,
        [System.ComponentModel.Description("Bed & Breakfast")]
        BB = 1,
        [System.ComponentModel.Description("ADDITIONAL MEAL")]
        CA = 2,
        [System.ComponentModel.Description("Full Board")]
        FB = 3,
        [System.ComponentModel.Description("New Year Eve Dinner & Cotillion")]
        FI = 4,
        [System.ComponentModel.Description("Cancellation Fees")]
        GC = 5,
        [System.ComponentModel.Description("Half Board")]
        HB = 6,
        [System.ComponentModel.Description("Half Board (Dinner)")]
        HC = 7,
        [System.ComponentModel.Description("HALF BOARD (LUNCH)")]
        HL = 8,
        [System.ComponentModel.Description("ALL INCLUSIVE W/O ALCOHOL")]
        JB = 9,
        [System.ComponentModel.Description("NO SHOW")]
        NS = 10,
        [System.ComponentModel.Description("Only Bed")]
        OB = 11,
        [System.ComponentModel.Description("Room Only")]
        RO = 12,
        [System.ComponentModel.Description("All Included")]
        TI = 13,
        [System.ComponentModel.Description("Self Catering")]
        SC = 14,
        [System.ComponentModel.Description("All Inclusive")]
        AI = 15,
        [System.ComponentModel.Description("Room Description")]
        RD = 16,
        /// <summary>
        /// Room_Only (17) shares the text "Room Only" with RO (12), so a lookup by description
        /// cannot tell the two apart.
        /// </summary>
        [System.ComponentModel.Description("Room Only")]
        Room_Only = 17,
        [System.ComponentModel.Description("Dinner")]
        Dinner = 18,
        [System.ComponentModel.Description("Breakfast and Dinner")]
        BD = 19,
        [System.ComponentModel.Description("Breakfast And Lunch")]
        BL = 20,
        [System.ComponentModel.Description("Lunch")]
        Lunch = 21,
        [System.ComponentModel.Description("Lunch And Dinner")]
        LD = 22,
        [System.ComponentModel.Description("Lunch or Dinner")]
        LOD = 23,
        [System.ComponentModel.Description("Breakfast + Lunch / Dinner")]
        BLD = 24,
    }
}
