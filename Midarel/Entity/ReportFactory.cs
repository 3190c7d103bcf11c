/*
 * Turns a type name into a new ReportEntity subtype that carries the given report type.
 */
namespace Midarel.Entity
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;

    public class ReportFactory
    {
        public ReportEntity CreateReport(string type, Midarel.ReportType reportType)
        {
            ReportEntity entity = null;
            // Lowercasing first makes the match case-insensitive, so "PowerMeter" and "powermeter"
            // both work; a null name throws here.
            string str = type.ToLower();
            // CompareString with false compares the lowercased text ordinally against each literal
            // in turn, and the first match returns at once.
            if (Operators.CompareString(str, "lastpulse", false) == 0)
            {
                entity = new LastPulseEntity(reportType);
                return entity;
            }
            if (Operators.CompareString(str, "operation", false) == 0)
            {
                entity = new OperationEntity(reportType);
                return entity;
            }
            if (Operators.CompareString(str, "outdoorheater", false) == 0)
            {
                entity = new OutdoorHeaterEntity(reportType);
                return entity;
            }
            if (Operators.CompareString(str, "pastrecord", false) == 0)
            {
                entity = new PastRecordEntity(reportType);
                return entity;
            }
            if (Operators.CompareString(str, "powermeter", false) == 0)
            {
                entity = new PowerMeterEntity(reportType);
                return entity;
            }
            // Reached when no name matched; entity is still null, so callers must handle a null
            // result.
            return entity;
        }
    }
}
