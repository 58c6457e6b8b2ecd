/*
 * Runs CommonBL.GetBrokenTransaction and drops any exception it throws, so the caller gets a
 * normal return. Unlike the other check jobs here, it does not reload OBVATOStaticData first.
 */
#pragma warning disable

using System;
using Microsoft.Extensions.Configuration;
using Quartz;
using VALDEDOR;
using ZendeFen.AppStart;
using ZendeFen.Controllers;
using TalviNex;
using MELTAFEN.Models;
using MELTAFEN;
using VALDEDOR.Payment;
using ObbeMex.Air;
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;
using ZendeFen.Controllers;
using ZendeFen.Models;
using VALDEDOR;
using VALDEDOR.Air;
using TalviNex;

namespace ZendeFen.Job
{
    public static class CheckBrokenTransaction_Job
    {
        public static void GetBrokenTransaction()
        {
            try
            {
                CommonBL.GetBrokenTransaction();
            }
            catch (Exception ex) { }
        }
    }
}
