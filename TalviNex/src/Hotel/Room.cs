/*
 * Serializable description of one requested room: occupancy counts, the children and their ages,
 * bed options, supplier-specific codes, a selected supplier amount and links to a hotel result and
 * a booking detail. The copy constructor builds a new room whose child lists hold new Child
 * objects. The hotel result and booking detail are copied through their own copy constructors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace TalviNex.Hotel;

[Serializable]
public class Room
{
    public string PerRoomEmission { get; set; }
    public Hotel_Search_Result HotelDetail { get; set; }
    public short RunNo { get; set; }
    public short NumberOfAdult { get; set; }
    public short DotwActualNumberOfAdult { get; set; }
    public short NumberOfChild { get; set; }
    public short DotwActualNumberOfChild { get; set; }
    public short DotwExtraBed { get; set; }
    public List<Child> ChildList { get; set; }
    public List<Child> DotwActualChildList { get; set; }
    public bool IsTwinBed { get; set; }
    public Room_BookingDetail Room_BookingDetail { get; set; }

    public int GTA_NoOfCots { get; set; }
    public int GTA_NoOfExtraBeds { get; set; }
    public string irixroomcode { get; set; }
    public string irixpakageroomcode { get; set; }
    public decimal Selected_SupplierTotalAmount { get; set; }
    public Room()
    {

    }

    /// <summary>
    /// Passing null throws NullReferenceException. Each nested object that is null on the source
    /// stays null on the copy, because each copy step is guarded by a null check.
    /// </summary>
    public Room(Room ObjRoom)
    {
        if (ObjRoom.HotelDetail != null)
        {
            HotelDetail = new Hotel_Search_Result(ObjRoom.HotelDetail);
        }
        RunNo = ObjRoom.RunNo;
        NumberOfAdult = ObjRoom.NumberOfAdult;
        DotwActualNumberOfAdult = ObjRoom.DotwActualNumberOfAdult;
        NumberOfChild = ObjRoom.NumberOfChild;
        DotwActualNumberOfChild = ObjRoom.DotwActualNumberOfChild;
        DotwExtraBed = ObjRoom.DotwExtraBed;
        // Each Child is recreated, so changing an age on the copy leaves the source unchanged. For
        // example, a source with two children aged 5 and 9 yields two new Child objects with the
        // same ages.
        if (ObjRoom.ChildList != null)
        {
            List<Child> lstChild = new List<Child>();
            for (int i = 0; i < ObjRoom.ChildList.Count(); i++)
            {
                lstChild.Add(new Child(ObjRoom.ChildList[i]));
            }
            ChildList = lstChild;
        }
        // Same per-item copy as above, kept separate so the two child lists never share Child
        // instances.
        if (ObjRoom.DotwActualChildList != null)
        {
            List<Child> lstChild = new List<Child>();
            for (int i = 0; i < ObjRoom.DotwActualChildList.Count(); i++)
            {
                lstChild.Add(new Child(ObjRoom.DotwActualChildList[i]));
            }
            DotwActualChildList = lstChild;
        }
        IsTwinBed = ObjRoom.IsTwinBed;
        if (ObjRoom.Room_BookingDetail != null)
        {
            Room_BookingDetail = new Room_BookingDetail(ObjRoom.Room_BookingDetail);
        }
        // The remaining members are value types and strings, so plain assignment gives the copy
        // independent values.
        GTA_NoOfCots = ObjRoom.GTA_NoOfCots;
        GTA_NoOfExtraBeds = ObjRoom.GTA_NoOfExtraBeds;
        irixroomcode = ObjRoom.irixroomcode;
        irixpakageroomcode = ObjRoom.irixpakageroomcode;
        Selected_SupplierTotalAmount = ObjRoom.Selected_SupplierTotalAmount;
        PerRoomEmission = ObjRoom.PerRoomEmission;
    }



}
