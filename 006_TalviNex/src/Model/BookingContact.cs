using System;
using System.Collections.Generic;

namespace TalviNex.Model
{
    public class BookingContact
    {
        public string Email { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
    }
}
