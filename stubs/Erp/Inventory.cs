// Stand-in for the maker's Inventory library: the item entity and its insert.
using System;
using ErpStandIn;

namespace Inventory.Entity
{
    public class KalaModel
    {
        public Guid GKalaID { get; set; }
        public string KalaNo { get; set; }
        public string KalaName { get; set; }
        public string KalaDesc { get; set; }
        public string KalaDesc2 { get; set; }
        public string KalaDesc3 { get; set; }
        public string KalaDesc4 { get; set; }
        public string FaniNo { get; set; }
        public string IranCode { get; set; }
        public string barCode { get; set; }
        public string PeygiriNo { get; set; }
        public string vahed1 { get; set; }
        public string High { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string Weight { get; set; }
        public string KalaStatus { get; set; }
        public string MojodiCtrl { get; set; }
        public int KalaBatch { get; set; }
        public int SCALE { get; set; }
        public int WarrantyMonth { get; set; }
        public decimal Porsant { get; set; }
        public decimal zaribTablet { get; set; }
        public bool Active { get; set; }
        public bool SaleInTablet { get; set; }
        public bool SaleInternet { get; set; }
        public bool SerialForce { get; set; }
        public bool SerialPazir { get; set; }
    }
}

namespace Inventory.Business
{
    using Inventory.Entity;

    public class KalaBLL
    {
        /// <summary>Inserts the item into tblKala and returns its new key.</summary>
        public Guid Insert(KalaModel kala)
        {
            kala.GKalaID = Guid.NewGuid();
            ErpDb.Exec(BuyAndSale.Data.Config.sqlconstr,
                "INSERT INTO tblKala (GKalaID, KalaNo, KalaName, KalaDesc2, FaniNo, MojodiCtrl, SCALE, WarrantyMonth, SerialForce, SerialPazir, SaleInternet, SaleInTablet, Active) " +
                "VALUES (@id, @no, @name, @desc2, @fani, @mojodi, @scale, @warranty, @serialForce, @serialPazir, @internet, @tablet, @active)",
                "@id", kala.GKalaID, "@no", kala.KalaNo, "@name", kala.KalaName, "@desc2", kala.KalaDesc2, "@fani", kala.FaniNo,
                "@mojodi", kala.MojodiCtrl, "@scale", kala.SCALE, "@warranty", kala.WarrantyMonth, "@serialForce", kala.SerialForce,
                "@serialPazir", kala.SerialPazir, "@internet", kala.SaleInternet, "@tablet", kala.SaleInTablet, "@active", kala.Active);
            return kala.GKalaID;
        }
    }
}

namespace Inventory.Entity
{
    public class InvModel
    {
        public Guid GInvID { get; set; }
        public string InvNo { get; set; }
        public string InvName { get; set; }
    }
}

namespace Inventory.Data
{
    using System.Collections.Generic;
    using System.Data;
    using Inventory.Entity;

    public static class InvDAL
    {
        /// <summary>The ERP's warehouses (the user's Guid is accepted as the ERP's callers pass it).</summary>
        public static List<InvModel> SelectAll(Guid guCode = default(Guid))
        {
            var list = new List<InvModel>();
            foreach (DataRow row in ErpDb.Table(BuyAndSale.Data.Config.sqlconstr, "SELECT GInvID, InvNo, InvName FROM tblInv ORDER BY InvNo").Rows)
                list.Add(new InvModel { GInvID = (Guid)row["GInvID"], InvNo = row["InvNo"].ToString(), InvName = row["InvName"].ToString() });
            return list;
        }
    }
}
