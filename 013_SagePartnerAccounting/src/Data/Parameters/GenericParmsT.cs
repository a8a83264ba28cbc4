/*
 * Holds one generic parameter row as settable properties: text codes and descriptions, create and
 * modify dates, and five value slots of different types; nothing here links ColumnType or
 * ColumnOption to any of those slots.
 */
using System;

namespace Sage.PartnerAccounting.Data.Parameters
{
    public class GenericParmsT
    {
        public string ParmCode { get; set; }
        public string LinkType { get; set; }
        public string LinkAccount { get; set; }
        public string Description { get; set; }
        public string ColumnType { get; set; }
        public string ColumnOption { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ModifyDate { get; set; }
        public string PastelVersion { get; set; }
        public DateTime DateColumn { get; set; }
        public int IntegerColumn { get; set; }
        public double DoubleColumn { get; set; }
        public bool BooleanColumn { get; set; }
        public string CharColumn { get; set; }
    }
}
