/*
 * Four email kinds, numbered 0 to 3 in listed order.
 */
using System;
using System.Collections.Generic;

namespace TalviNex
{
    public enum En_EmailType
    {
        Booking_Email,
        Document_Reminder,
        BirthDay_Greeting,
        SupplierNotification
    }
}
