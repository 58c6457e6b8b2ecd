/*
 * Serializable record of a manually supplied hotel: its room details, a per-date price list,
 * amenity and image dictionaries, resell flags and a supplier name. Its copy constructor gives the
 * copy its own price list while sharing everything else with the source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;

namespace TalviNex.Hotel;

[Serializable]
public class Hotel_Manual
{
    public Sp_Room_MaxAdultChild_Result Hotel_Details { get; set; }
    public List<Sp_DateWise_RoomPrice_Result> DateWise_PriceList { get; set; }

    public Dictionary<string, string> HotelManual_Amenities { get; set; }
    public Dictionary<string, string> ImageData { get; set; }
    public bool IsReSellHotel { get; set; }
    public bool Is_DisableSFinResellHotel { get; set; }
    public string ManualSupplier { get; set; }


    public Hotel_Manual()
    {


    }

    /// <summary>
    /// Copies field by field. A null argument throws NullReferenceException on the first line.
    /// </summary>
    public Hotel_Manual(Hotel_Manual ObjHotel_Manual)
    {
        Hotel_Details = ObjHotel_Manual.Hotel_Details;
        // A null source list leaves the copy's list null. Otherwise the copy gets a new list with
        // the same entries, so adding or removing entries on either list does not affect the
        // other.
        if (ObjHotel_Manual.DateWise_PriceList != null)
        {
            List<Sp_DateWise_RoomPrice_Result> lstDatewise = new List<Sp_DateWise_RoomPrice_Result>();
            for (int i = 0; i < ObjHotel_Manual.DateWise_PriceList.Count(); i++)
            {
                lstDatewise.Add(ObjHotel_Manual.DateWise_PriceList[i]);
            }
            DateWise_PriceList = lstDatewise;
        }
        // Dictionary is a reference type, so both dictionaries stay shared and a change made
        // through one object shows in the other.
        HotelManual_Amenities = ObjHotel_Manual.HotelManual_Amenities;
        ImageData = ObjHotel_Manual.ImageData;
        IsReSellHotel = ObjHotel_Manual.IsReSellHotel;
        Is_DisableSFinResellHotel = ObjHotel_Manual.Is_DisableSFinResellHotel;
        ManualSupplier = ObjHotel_Manual.ManualSupplier;
    }



}
