/*
 * Pairs a one-time code with the moment it stops being valid.
 */
using System;

namespace TalviNex.Users
{
    public class OtpCacheModel
    {
        public string Otp { get; set; }
        public DateTime ExpiryTime { get; set; }
    }
}
