using System;
using System.Collections.Generic;

namespace TalviNex.Hotel
{
    public class PassengerDetailsRequest
    {
    }
}
