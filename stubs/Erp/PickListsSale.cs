// Stand-in for the maker's pick-list dialogs used by the order screens: sale elements, customers,
// items and services (BuyAndSale); detail groups, accounts and sub-detail accounts (ArgessAccWin).
using System;
using System.Collections.Generic;
using System.Data;
using BuyAndSale.Entity;
using ErpStandIn;

namespace BuyAndSale
{
    /// <summary>
    /// The active sale elements of a kind: discounts are the deductions (ElementKindCode 1), the
    /// other kinds the additions (2). (The branch and the other arguments are accepted as the ERP's
    /// callers pass them.)
    /// </summary>
    public class FormSaleElementSelect : PickList
    {
        public DataRow drv;

        public FormSaleElementSelect(Guid gBranchID, int a, int b, string c, byte elementKind, List<PreFactorDetailElementModel> chosen, int elementReturn)
            : base("عوامل فاکتور", ErpDb.Table(BuyAndSale.Data.Config.sqlconstr,
                "SELECT GSaleElementID AS GSaleElementsID, SaleElementsID, ElementName FROM tblSaleElement WHERE ElementKindCode = @kind AND Active = 1 ORDER BY SaleElementsID",
                "@kind", elementKind == (byte)ElementKind.discount ? 1 : 2))
        {
        }

        protected override void OnPicked(DataRow row) { drv = row; }
    }

    /// <summary>The ERP's customers (CustomerKind.all: every one).</summary>
    public class FormCustomerList : PickList
    {
        public CustomerModel CustomerSelect = new CustomerModel();

        /// <summary>(The text is accepted as the ERP's callers pass it.)</summary>
        public FormCustomerList(CustomerKind kind, bool multiSelect, string text) : this(kind, multiSelect)
        {
        }

        public FormCustomerList(CustomerKind kind, bool multiSelect = false)
            : base("مشتریان", ErpDb.Table(BuyAndSale.Data.Config.sqlconstr, "SELECT GCustomerID, GSubDetailID, CustNo, CustName FROM tblCustomer ORDER BY CustNo"))
        {
        }

        protected override void OnPicked(DataRow row)
        {
            CustomerSelect = new CustomerModel { GCustomerID = (Guid)row["GCustomerID"], GSubDetailID = ErpDb.Id(row["GSubDetailID"]), CustNo = row["CustNo"].ToString(), CustName = row["CustName"].ToString() };
        }
    }

    /// <summary>The ERP's items and services whose name contains search. (The other arguments are accepted as the ERP's callers pass them.)</summary>
    public class FormKalaList : PickList
    {
        public Inventory.Entity.KalaModel KalaSelect = new Inventory.Entity.KalaModel();

        public FormKalaList() : this(Guid.Empty, Guid.Empty, false, "", 1)
        {
        }

        public FormKalaList(Guid gInvID, Guid gKalaGroupID, bool showMojodi, string search, int kalaKind, Guid a, Guid b, string c, bool d)
            : this(gInvID, gKalaGroupID, showMojodi, search, kalaKind)
        {
        }

        public FormKalaList(Guid gInvID, Guid gKalaGroupID, bool showMojodi, string search, int kalaKind)
            : base("کالا و خدمات", ErpDb.Table(BuyAndSale.Data.Config.sqlconstr, "SELECT GKalaID, KalaNo, KalaName FROM View_KalaService WHERE KalaName LIKE @search ORDER BY KalaNo", "@search", "%" + search + "%"))
        {
        }

        protected override void OnPicked(DataRow row)
        {
            KalaSelect = new Inventory.Entity.KalaModel { GKalaID = (Guid)row["GKalaID"], KalaNo = row["KalaNo"].ToString(), KalaName = row["KalaName"].ToString() };
        }
    }
}

namespace ArgessAccWin
{
    using ArgessAccModel;

    public enum SoftwareType { buyandsale, Singularity, ACC }

    public class FormLookUpDetailGroup : PickList
    {
        public DataRow drvDtlGroup;

        public FormLookUpDetailGroup()
            : base("گروه تفصیلی", ErpDb.Table(CGolobalValue.sqlconectionString, "SELECT GDetailID AS GDetailId, DetailNo, DetailName FROM tblDetailGroup ORDER BY DetailNo"))
        {
        }

        protected override void OnPicked(DataRow row) { drvDtlGroup = row; }
    }

    /// <summary>The chart of accounts. (The arguments are accepted as the ERP's callers pass them.)</summary>
    public partial class FormLookUpAccountCode : PickList
    {
        public DataRow drvCoding;

        public FormLookUpAccountCode(SoftwareType software, bool onlyLeaves)
            : base("حساب ها", ErpDb.Table(CGolobalValue.sqlconectionString, "SELECT GAccID AS GAccId, AccCode, AccName FROM tblAccCoding ORDER BY AccCode"))
        {
        }

        protected override void OnPicked(DataRow row) { drvCoding = row; }
    }

    /// <summary>The sub-detail accounts of the detail groups the account takes at the given level (4, 5 or 6).</summary>
    public class FormLookupSubDetailGroup : PickList
    {
        public SubDetailGroupModel SubDetailGroup = new SubDetailGroupModel();

        public FormLookupSubDetailGroup(Guid gAccID, int level)
            : base("تفصیلی ها", ErpDb.Table(CGolobalValue.sqlconectionString,
                "SELECT s.GSubDetailID, s.SubDetailNo, s.SubDetailName FROM tblSubDetail s JOIN tblAccDetailLevel l ON l.GDetailID = s.GDetailID " +
                "WHERE l.GAccID = @acc AND l.LevelNo = @level ORDER BY s.SubDetailNo", "@acc", gAccID, "@level", level))
        {
        }

        protected override void OnPicked(DataRow row)
        {
            SubDetailGroup = new SubDetailGroupModel { GSubDetailID = (Guid)row["GSubDetailID"], SubDetailCode = row["SubDetailNo"].ToString(), SubDetailName = row["SubDetailName"].ToString() };
        }
    }
}
