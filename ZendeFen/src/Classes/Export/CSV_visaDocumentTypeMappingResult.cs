/*
 * Maps DocumentTypeMappingResult rows to five CSV columns that list each document with its visa
 * group, nationality, destination and status.
 */
using CsvHelper.Configuration;
using MELTAFEN.Models;
using System;

namespace ZendeFen.Classes.Export
{
    public class CSV_visaDocumentTypeMappingResult : CsvClassMap<DocumentTypeMappingResult>
    {
        public CSV_visaDocumentTypeMappingResult()
        {
            // Columns are written in this order, and each Name gives the header text.
            Map(s => s.DocumentName).Name("Document Name");
            Map(s => s.VisaGroupTypeName).Name("Visa Group Type Name");
            Map(s => s.Nationality).Name("Nationality");
            Map(s => s.DestinationCountryName).Name("Destination Country Name");
            Map(s => s.Status).Name("Status");
        }
    }
}
