/*
 * Runs the ticket-number update as a plain-text GET endpoint, but only when both queue values read
 * by key are non-empty, and returns a short message saying whether it ran.
 */
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Web;
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using MELTAFEN.Models;
using VALDEDOR;
using MELTAFEN;
using ObbeMex;
using STPSessionHelper;
using ZendeFen.Classes;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace ZendeFen.Areas.Flight.Controllers
{
    [Area("Flight")]
    public class UpdateTicketNumbersController : Controller
    {
        // GET: Flight/UpdateTicketNumbers
        public string Index()
        {
            var ReadingQue = ObbeMex.Shared.Value("Sabre_TicketingReadQueueNo");
            var MovingQue = ObbeMex.Shared.Value("Sabre_TicketingMoveQueueNo");
            // If either value is null or empty, the update is skipped entirely.
            if(!string.IsNullOrEmpty(ReadingQue) && !string.IsNullOrEmpty(MovingQue))
            { 
                // The "started" text is returned only after this call returns.
                VALDEDOR.Air.AirQueue.UpdateTicketNumber();
                return "Process is started";
            }
            else
            {
                return "Process is disabled";
            }
        }      
    }
}
