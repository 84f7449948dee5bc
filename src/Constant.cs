namespace CALNERO.SharedUtilities
{
    using System;

    /// <summary>
    /// Holds the command keys (sKey…) and the captions (sCap…) for the user interface, plus a few
    /// limits. Match commands on the keys, not the captions, because several captions share the
    /// same text. Both 审批 constants (Audit, DoConfirm) read the same, as do the two 导入 constants,
    /// the two 上移, the three 复制, the two 输出 and the two 筛选. Some values differ from their constant
    /// names: the sKeyHaulBill1–5 values are spelled "HualBill", and sKeyFilterDropDown1–5 keep the
    /// "sKey" prefix in their values. Code that compares against these strings depends on that
    /// exact spelling, so a rename changes what matches. These are const fields, so their values
    /// are copied into calling assemblies at build time; after a change, rebuild every caller or it
    /// keeps the old value. MAXINTVALUE equals int.MaxValue. MAXDECVALUE has 12 integer digits and
    /// 8 decimal places, so 999999999999.99999999 is the largest amount it admits.
    /// </summary>
    public class Constant
    {
        /// <summary>
        /// 最大的整数
        /// </summary>
        public const int MAXINTVALUE = int.MaxValue;
        /// <summary>
        /// 最大的Decimal类型
        /// </summary>
        public const decimal MAXDECVALUE = 999999999999.99999999m;
        /// <summary>
        /// sKeyUIDesign
        /// </summary>
        public const string sKeyUIDesign = "UIDesign";
        ///<summary>
        ///sKeyUIRYDesign
        /// </summary>
        public const string sKeyUIRYDesign = "UIRYDesign";
        ///<summary>
        ///sKeyUIRYDesignRst
        /// </summary>
        public const string sKeyUIRYDesignRst = "UIRYDesignRst";
        ///<summary>
        ///sKeyvoid
        /// </summary>
        public const string sKeyVoid = "Void";
        ///<summary>
        ///sKeyVSP1
        /// </summary>
        public const string sKeyVSP1 = "VSP1";
        ///<summary>
        ///sKeyVSP2
        /// </summary>
        public const string sKeyVSP2 = "VSP2";
        ///<summary>
        ///sKeyVSP3
        /// </summary>
        public const string sKeyVSP3 = "VSP3";
        ///<summary>
        ///sKeyVSP4
        /// </summary>
        public const string sKeyVSP4 = "VSP4";
        ///<summary>
        ///sKeyVSP5
        /// </summary>
        public const string sKeyVSP5 = "VSP5";
        ///<summary>
        ///sKeyVSP6
        /// </summary>
        public const string sKeyVSP6 = "VSP6";
        ///<summary>
        ///sKeyVSP7
        /// </summary>
        public const string sKeyVSP7 = "VSP7";
        ///<summary>
        ///sKeyhz
        /// </summary>
        public const string sKeyHZ = "HZ";
        ///<summary>
        ///sKeynew
        /// </summary>
        public const string sKeyNew = "New";
        ///<summary>
        ///sKeymanualnew
        /// </summary>
        public const string sKeyManualNew = "ManualNew";
        ///<summary>
        ///sKeyCopyHead
        /// </summary>
        public const string sKeyCopyHead = "CopyHead";
        ///<summary>
        ///sKeyCopyBody
        /// </summary>
        public const string sKeyCopyBody = "CopyBody";
        ///<summary>
        ///sKeyCopyBill
        /// </summary>
        public const string sKeyCopyBill = "CopyBill";
        ///<summary>
        ///sKeyHulbillSP1
        /// </summary>
        public const string sKeyHHaulSP1 = "HHaulSP1";
        ///<summary>
        ///sKeyhalbill1
        /// </summary>
        public const string sKeyHaulBill1 = "HualBill1";
        ///<summary>
        ///sKeyhaulbillSP2
        /// </summary>
        public const string sKeyHHaulSP2 = "HHaulSP2";
        ///<summary>
        ///sKeyhaulbill2
        /// </summary>
        public const string sKeyHaulBill2 = "HualBill2";
        ///<summary>
        ///sKeyhaulbillsp3
        /// </summary>
        public const string sKeyHHaulSP3 = "HHaulSP3";
        ///<summary>
        ///sKeyHaulbill3
        /// </summary>
        public const string sKeyHaulBill3 = "HualBill3";
        ///<summary>
        ///sKeyhaulbillsp4
        /// </summary>
        public const string sKeyHHaulSP4 = "HHaulSP4";
        ///<summary>
        ///sKeyHaulbill4
        /// </summary>
        public const string sKeyHaulBill4 = "HualBill4";
        ///<summary>
        ///sKeyhaulbillsp5
        /// </summary>
        public const string sKeyHHaulSP5 = "HHaulSP5";
        ///<summary>
        ///sKeyhaulbillsp6
        /// </summary>
        public const string sKeyHHaulSP6 = "HHaulSP6";
        /// <summary>
        /// sKeyhOutputsp1
        /// </summary>
        public const string sKeyHOutPutSP1 = "HOutPutSP1";
        /// <summary>
        /// sKeyhOutputsp2
        /// </summary>
        public const string sKeyHOutPutSP2 = "HOutPutSP2";
        ///<summary>
        ///sKeyhaulbill5
        /// </summary>
        public const string sKeyHaulBill5 = "HualBill5";
        ///<summary>
        ///sKeyAlter
        /// </summary>
        public const string sKeyAlter = "Alter";
        ///<summary>
        ///sKeyAlterrecord
        /// </summary>
        public const string sKeyAlterRecord = "AlterRecord";
        ///<summary>
        ///sKeyaltermainten
        /// </summary>
        public const string sKeyAlterMainten = "AlterMainten";
        ///<summary>
        ///sKeymodify
        /// </summary>
        public const string sKeyModify = "Modify";
        /// <summary>
        /// 增行
        /// </summary>
        public const string sKeyAddLine = "AddLine";
        ///<summary>
        ///sKeyinsertline
        /// </summary>
        public const string sKeyInsertLine = "InsertLine";
        /// <summary>
        /// 删行
        /// </summary>
        public const string sKeyDeleteLine = "DeleteLine";
        ///<summary>
        ///sKeySplitline
        /// </summary>
        public const string sKeySplitLine = "SplitLine";
        ///<summary>
        ///sKeyMoveup
        /// </summary>
        public const string sKeyMoveUp = "MoveUp";
        ///<summary>
        ///sKeyMoveDown
        /// </summary>
        public const string sKeyMoveDown = "MoveDown";
        ///<summary>
        ///sKeyMovetop
        /// </summary>
        public const string sKeyMoveTop = "MoveTop";
        ///<summary>
        ///sKeyMovebottom
        /// </summary>
        public const string sKeyMoveBottom = "MoveBottom";
        ///<summary>
        ///sKeycancel
        /// </summary>
        public const string sKeyCancel = "Cancel";
        ///<summary>
        ///sKeysave
        /// </summary>
        public const string sKeySave = "Save";
        ///<summary>
        ///sKeySaveSPecial
        /// </summary>
        public const string sKeySaveSpecial = "SaveSpecial";
        ///<summary>
        ///sKeydelete
        /// </summary>
        public const string sKeyDelete = "Delete";
        ///<summary>
        ///sKeysubmit
        /// </summary>
        public const string sKeySubmit = "Submit";
        ///<summary>
        ///sKeySubmitflow
        /// </summary>
        public const string sKeySubmitFlow = "SubmitFlow";
        ///<summary>
        ///sKeyrevoke
        /// </summary>
        public const string sKeyRevoke = "Revoke";
        ///<summary>
        ///sKeyEndconfirm
        /// </summary>
        public const string sKeyEndConfirm = "EndConfirm";
        ///<summary>
        ///sKeyverifyperiod
        /// </summary>
        public const string sKeyVerifyPeriod = "VerifyPeriod";
        ///<summary>
        ///sKeycomment
        /// </summary>
        public const string sKeyComment = "Comment";
        ///<summary>
        ///sKeyAudit
        /// </summary>
        public const string sKeyAudit = "Audit";
        ///<summary>
        ///sKeyDoconfirm
        /// </summary>
        public const string sKeyDoConfirm = "DoConfirm";
        ///<summary>
        ///sKeyAgree
        /// </summary>
        public const string sKeyAgree = "Agree";
        ///<summary>
        ///sKeyrejectcontinue
        /// </summary>
        public const string sKeyRejectContinue = "RejectContinue";
        ///<summary>
        ///sKeyreject
        /// </summary>
        public const string sKeyReject = "Reject";
        ///<summary>
        ///sKeyRejectformer
        /// </summary>
        public const string sKeyRejectFormer = "RejectFormer";
        ///<summary>
        ///sKeyunconfirm
        /// </summary>
        public const string sKeyUnConfirm = "UnConfirm";
        ///<summary>
        ///sKeyViewconfirm
        /// </summary>
        public const string sKeyViewConfirm = "ViewConfirm";
        ///<summary>
        ///sKeyViewconfirmschedule
        /// </summary>
        public const string sKeyViewConfirmSchedule = "ViewConfirmSchedule";
        ///<summary>
        ///sKeyViewconfirmresult
        /// </summary>
        public const string sKeyViewConfirmResult = "ViewConfirmResult";
        ///<summary>
        ///sKeyViewconfirmlist
        /// </summary>
        public const string sKeyViewConfirmList = "ViewConfirmList";
        ///<summary>
        ///sKeybatchconfirm
        /// </summary>
        public const string sKeyBatchConfirm = "BatchConfirm";
        ///<summary>
        ///sKeybatchcancelconfirm
        /// </summary>
        public const string sKeyBatchCancelConfirm = "BatchCancelConfirm";
        ///<summary>
        ///sKeyBussiness
        /// </summary>
        public const string sKeyBussiness = "Bussiness";
        ///<summary>
        ///sKeybussiness1
        /// </summary>
        public const string sKeyBussiness1 = "Bussiness1";
        ///<summary>
        ///sKeyBussiness2
        /// </summary>
        public const string sKeyBussiness2 = "Bussiness2";
        ///<summary>
        ///sKeyBussiness3
        /// </summary>
        public const string sKeyBussiness3 = "Bussiness3";
        ///<summary>
        ///sKeyBussiness4
        /// </summary>
        public const string sKeyBussiness4 = "Bussiness4";
        ///<summary>
        ///sKeybussiness5
        /// </summary>
        public const string sKeyBussiness5 = "Bussiness5";
        /// <summary>
        /// sKeybussiness6
        /// </summary>
        public const string sKeyBussiness6 = "Bussiness6";
        /// <summary>
        /// sKeybussiness7
        /// </summary>
        public const string sKeyBussiness7 = "Bussiness7";
        /// <summary>
        /// sKeybussiness8
        /// </summary>
        public const string sKeyBussiness8 = "Bussiness8";
        /// <summary>
        /// sKeybussiness9
        /// </summary>
        public const string sKeyBussiness9 = "Bussiness9";
        /// <summary>
        /// sKeybussiness0
        /// </summary>
        public const string sKeyBussiness10 = "Bussiness10";
        ///<summary>
        ///sKeyFinbillbussp1
        /// </summary>
        public const string sKeyHBusSP1 = "HBusSP1";
        ///<summary>
        ///sKeyFactorybillbussp2
        /// </summary>
        public const string sKeyHBusSP2 = "HBusSP2";
        ///<summary>
        ///sKeyFinbillbussp3
        /// </summary>
        public const string sKeyHBusSP3 = "HBusSP3";
        ///<summary>
        ///sKeyFinbillbussp4
        /// </summary>
        public const string sKeyHBusSP4 = "HBusSP4";
        ///<summary>
        ///sKeyFinbillbussp5
        /// </summary>
        public const string sKeyHBusSP5 = "HBusSP5";
        /// <summary>
        /// sKeyFinbillbussp6
        /// </summary>
        public const string sKeyHBusSP6 = "HBusSP6";
        /// <summary>
        /// sKeyFinbillbussp7
        /// </summary>
        public const string sKeyHBusSP7 = "HBusSP7";
        /// <summary>
        /// sKeyFinbillbussp8
        /// </summary>
        public const string sKeyHBusSP8 = "HBusSP8";
        /// <summary>
        /// sKeyFinbillbussp9
        /// </summary>
        public const string sKeyHBusSP9 = "HBusSP9";
        ///<summary>
        ///sKeyFinaccounting
        /// </summary>
        public const string sKeyFinancial = "Financial";
        ///<summary>
        ///sKeyFinaccounting1
        /// </summary>
        public const string sKeyVoucher1 = "Voucher1";
        ///<summary>
        ///sKeyFinaccounting2
        /// </summary>
        public const string sKeyVoucher2 = "Voucher2";
        ///<summary>
        ///sKeyFinaccounting3
        /// </summary>
        public const string sKeyVoucher3 = "Voucher3";
        ///<summary>
        ///sKeyFinaccounting4
        /// </summary>
        public const string sKeyVoucher4 = "Voucher4";
        ///<summary>
        ///sKeyFinaccounting5
        /// </summary>
        public const string sKeyVoucher5 = "Voucher5";
        /// <summary>
        /// sKeyFinaccounting6
        /// </summary>
        public const string sKeyVoucher6 = "Voucher6";
        /// <summary>
        /// sKeyFinaccounting7
        /// </summary>
        public const string sKeyVoucher7 = "Voucher7";
        /// <summary>
        /// sKeyFinaccounting8
        /// </summary>
        public const string sKeyVoucher8 = "Voucher8";
        /// <summary>
        /// sKeyFinaccounting9
        /// </summary>
        public const string sKeyVoucher9 = "Voucher9";
        /// <summary>
        /// sKeyFinaccounting0
        /// </summary>
        public const string sKeyVoucher10 = "Voucher10";
        ///<summary>
        ///sKeyFinanciallist1
        /// </summary>
        public const string sKeyFinancial1 = "Financial1";
        ///<summary>
        ///sKeyFinanciallist2
        /// </summary>
        public const string sKeyFinancial2 = "Financial2";
        ///<summary>
        ///sKeyFinanciallist3
        /// </summary>
        public const string sKeyFinancial3 = "Financial3";
        ///<summary>
        ///sKeyFinanciallist4
        /// </summary>
        public const string sKeyFinancial4 = "Financial4";
        ///<summary>
        ///sKeyFinanciallist5
        /// </summary>
        public const string sKeyFinancial5 = "Financial5";
        /// <summary>
        /// sKeyFinanciallist6
        /// </summary>
        public const string sKeyFinancial6 = "Financial6";
        /// <summary>
        /// sKeyFinanciallist7
        /// </summary>
        public const string sKeyFinancial7 = "Financial7";
        /// <summary>
        /// sKeyFinanciallist8
        /// </summary>
        public const string sKeyFinancial8 = "Financial8";
        /// <summary>
        /// sKeyFinanciallist9
        /// </summary>
        public const string sKeyFinancial9 = "Financial9";
        /// <summary>
        /// sKeyFinanciallist0
        /// </summary>
        public const string sKeyFinancial10 = "Financial10";
        ///<summary>
        ///sKeyFinbillfinsp1
        /// </summary>
        public const string sKeyHFinSP1 = "HFinSP1";
        ///<summary>
        ///sKeyFinbillfinsp2
        /// </summary>
        public const string sKeyHFinSP2 = "HFinSP2";
        ///<summary>
        ///sKeyFinbillfinsp3
        /// </summary>
        public const string sKeyHFinSP3 = "HFinSP3";
        ///<summary>
        ///sKeyFinbillfinsp4
        /// </summary>
        public const string sKeyHFinSP4 = "HFinSP4";
        ///<summary>
        ///sKeyFinbillfinsp5
        /// </summary>
        public const string sKeyHFinSP5 = "HFinSP5";
        /// <summary>
        /// sKeyFinbillfinsp6
        /// </summary>
        public const string sKeyHFinSP6 = "HFinSP6";
        /// <summary>
        /// sKeyFinbillfinsp7
        /// </summary>
        public const string sKeyHFinSP7 = "HFinSP7";
        /// <summary>
        /// sKeyFinbillfinsp8
        /// </summary>
        public const string sKeyHFinSP8 = "HFinSP8";
        /// <summary>
        /// sKeyFinbillfinsp9
        /// </summary>
        public const string sKeyHFinSP9 = "HFinSP9";
        ///<summary>
        ///sKeyDoaccount
        /// </summary>
        public const string sKeyDoAccount = "DoAccount";
        ///<summary>
        ///sKeyVoucher
        /// </summary>
        public const string sKeyVoucher = "Voucher";
        ///<summary>
        ///sKeyCompute
        /// </summary>
        public const string sKeyCompute = "Compute";
        ///<summary>
        ///sKeyOpen
        /// </summary>
        public const string sKeyOpen = "Open";
        ///<summary>
        ///sKeyClose
        /// </summary>
        public const string sKeyClose = "Close";
        ///<summary>
        ///sKeyLocate
        /// </summary>
        public const string sKeyLocate = "Locate";
        ///<summary>
        ///sKeyFirst
        /// </summary>
        public const string sKeyFirstPage = "FirstPage";
        ///<summary>
        ///sKeyPre
        /// </summary>
        public const string sKeyPrePage = "PrePage";
        ///<summary>
        ///sKeyNext
        /// </summary>
        public const string sKeyNextPage = "NextPage";
        ///<summary>
        ///sKeyEnd
        /// </summary>
        public const string sKeyLastPage = "LastPage";
        ///<summary>
        ///sKeyOutput
        /// </summary>
        public const string sKeyOutput = "Output";
        /// <summary>
        /// sKeyOutputToPreView
        /// </summary>
        public const string sKeyOutputToPreView = "OutputToPreView";
        ///<summary>
        ///sKeyOutputtoprint
        /// </summary>
        public const string sKeyOutputToPrinter = "OutputToPrinter";
        ///<summary>
        ///sKeyOutputtoexcel
        /// </summary>
        public const string sKeyOutputToExcel = "OutputToExcel";
        ///<summary>
        ///sKeyOutputtoWord
        /// </summary>
        public const string sKeyPrintWord = "PrintWord";
        /// <summary>
        /// sKeyAttachment
        /// </summary>
        public const string sKeyAccessory = "Accessory";
        /// <summary>
        /// sKeyrefresh
        /// </summary>
        public const string sKeyRefresh = "Refresh";
        /// <summary>
        /// sKeyapply
        /// </summary>
        public const string sKeyApply = "Apply";
        /// <summary>
        /// sKeyexit
        /// </summary>
        public const string sKeyExit = "Exit";
        ///<summary>
        ///sKeyfilter
        /// </summary>
        public const string sKeyFilter = "Filter";
        ///<summary>
        ///sKeyupload
        /// </summary>
        public const string sKeyUpload = "Upload";
        ///<summary>
        ///sKeyfirst
        /// </summary>
        public const string sKeyFirst = "First";
        ///<summary>
        ///sKeyunchain
        /// </summary>
        public const string sKeyUnchain = "Unchain";
        ///<summary>
        ///sKeyCutout
        /// </summary>
        public const string sKeyCutout = "Cutout";
        ///<summary>
        ///sKeyDEFAULT
        /// </summary>
        public const string sKeyDefault = "Default";
        ///<summary>
        ///sKeyFilterdropdown
        /// </summary>
        public const string sKeyFilterDropDown = "FilterDropDown";
        ///<summary>
        ///sKeyFilterdropdown1
        /// </summary>
        public const string sKeyFilterDropDown1 = "sKeyFilterDropDown1";
        ///<summary>
        ///sKeyFilterdropdown2
        /// </summary>
        public const string sKeyFilterDropDown2 = "sKeyFilterDropDown2";
        ///<summary>
        ///sKeyFilterdropdown3
        /// </summary>
        public const string sKeyFilterDropDown3 = "sKeyFilterDropDown3";
        ///<summary>
        ///sKeyFilterdropdown4
        /// </summary>
        public const string sKeyFilterDropDown4 = "sKeyFilterDropDown4";
        ///<summary>
        ///sKeyFilterdropdown5
        /// </summary>
        public const string sKeyFilterDropDown5 = "sKeyFilterDropDown5";
        ///<summary>
        ///sKeylookup
        /// </summary>
        public const string sKeyLookup = "Lookup";
        ///<summary>
        ///sKeyFilterbybom
        /// </summary>
        public const string sKeyFilterByBOM = "FilterByBOM";
        ///<summary>
        ///sKeyFilterByOther
        /// </summary>
        public const string sKeyFilterByOther = "FilterByOther";
        ///<summary>
        ///sKeyColset
        /// </summary>
        public const string sKeyColSet = "ColSet";
        ///<summary>
        ///sKeyColsetsave
        /// </summary>
        public const string sKeyColSet_Save = "ColSet_Save";
        ///<summary>
        ///sKeyColsetset
        /// </summary>
        public const string sKeyColSet_Set = "ColSet_Set";
        ///<summary>
        ///sKeySelectAll
        /// </summary>
        public const string sKeyAllSelect = "AllSelect";
        ///<summary>
        ///sKeyUnSelectAll
        /// </summary>
        public const string sKeyAllUnSelect = "AllUnSelect";
        ///<summary>
        ///sKeyImport
        /// </summary>
        public const string sKeyImport = "Import";
        ///<summary>
        ///sKeyImportDrawingProperties
        /// </summary>
        public const string sKeyImportDrawingProperties = "ImportDrawingProperties";
        ///<summary>
        ///sKeyImportDrawingStruct
        /// </summary>
        public const string sKeyImportDrawingStruct = "ImportDrawingStruct";
        ///<summary>
        ///sKeyCheckout
        /// </summary>
        public const string sKeyCheckout = "Checkout";
        ///<summary>
        ///sKeyCheckin
        /// </summary>
        public const string sKeyCheckin = "Checkin";
        ///<summary>
        ///sKeyDownload
        /// </summary>
        public const string sKeyDownload = "Download";
        ///<summary>
        ///sKeyCompare
        /// </summary>
        public const string sKeyCompare = "Compare";
        ///<summary>
        ///sKeyOutputToprintdrawing
        /// </summary>
        public const string sKeyOutputToPrintDrawing = "OutputToPrintDrawing";
        /// <summary>
        /// sKeyDrawing
        /// </summary>
        public const string sKeyDrawing = "Drawing";
        /// <summary>
        /// sKeyDrawing3d
        /// </summary>
        public const string sKey3DDrawing = "3DDrawing";
        ///<summary>
        ///sKeyAuthorization
        /// </summary>
        public const string sKeyAuthorization = "Authorization";
        ///<summary>
        ///sKeyCountermand
        /// </summary>
        public const string sKeyCountermand = "Countermand";
        ///<summary>
        ///sKeyJoinfind
        /// </summary>
        public const string sKeyJoinFind = "JoinFind";
        ///<summary>
        ///sKeyFindback1
        /// </summary>
        public const string sKeyFindBack1 = "FindBack1";
        ///<summary>
        ///sKeyFindback2
        /// </summary>
        public const string sKeyFindBack2 = "FindBack2";
        ///<summary>
        ///sKeyFindback3
        /// </summary>
        public const string sKeyFindBack3 = "FindBack3";
        ///<summary>
        ///sKeyFindback4
        /// </summary>
        public const string sKeyFindBack4 = "FindBack4";
        ///<summary>
        ///sKeyFindback5
        /// </summary>
        public const string sKeyFindBack5 = "FindBack5";
        ///<summary>
        ///sKeyFindback6
        /// </summary>
        public const string sKeyFindBack6 = "FindBack6";
        ///<summary>
        ///sKeyFindback7
        /// </summary>
        public const string sKeyFindBack7 = "FindBack7";
        ///<summary>
        ///sKeyFindback8
        /// </summary>
        public const string sKeyFindBack8 = "FindBack8";
        ///<summary>
        ///sKeyFindback9
        /// </summary>
        public const string sKeyFindBack9 = "FindBack9";
        ///<summary>
        ///sKeyFindback0
        /// </summary>
        public const string sKeyFindBack10 = "FindBack10";
        /// <summary>
        /// sKeyFindback1-(11--15)
        /// </summary>
        public const string sKeyFindBack11 = "FindBack11";
        /// <summary>
        /// sKeyFindback12
        /// </summary>
        public const string sKeyFindBack12 = "FindBack12";
        /// <summary>
        /// sKeyFindback13
        /// </summary>
        public const string sKeyFindBack13 = "FindBack13";
        /// <summary>
        /// sKeyFindback14
        /// </summary>
        public const string sKeyFindBack14 = "FindBack14";
        /// <summary>
        /// sKeyFindback15
        /// </summary>
        public const string sKeyFindBack15 = "FindBack15";
        ///<summary>
        ///sKeyFindforward1
        /// </summary>
        public const string sKeyFindForward1 = "FindForward1";
        ///<summary>
        ///sKeyFindforward2
        /// </summary>
        public const string sKeyFindForward2 = "FindForward2";
        ///<summary>
        ///sKeyFindforward3
        /// </summary>
        public const string sKeyFindForward3 = "FindForward3";
        ///<summary>
        ///sKeyFindforward4
        /// </summary>
        public const string sKeyFindForward4 = "FindForward4";
        ///<summary>
        ///sKeyFindforward5
        /// </summary>
        public const string sKeyFindForward5 = "FindForward5";
        /// <summary>
        /// sKeyFindforward6
        /// </summary>
        public const string sKeyFindForward6 = "FindForward6";
        /// <summary>
        /// sKeyFindforward7
        /// </summary>
        public const string sKeyFindForward7 = "FindForward7";
        /// <summary>
        /// sKeyFindforward8
        /// </summary>
        public const string sKeyFindForward8 = "FindForward8";
        /// <summary>
        /// sKeyFindforward9
        /// </summary>
        public const string sKeyFindForward9 = "FindForward9";
        /// <summary>
        /// sKeyFindforward10
        /// </summary>
        public const string sKeyFindForward10 = "FindForward10";
        /// <summary>
        /// sKeyFindforward11
        /// </summary>
        public const string sKeyFindForward11 = "FindForward11";
        /// <summary>
        /// sKeyFindforward12
        /// </summary>
        public const string sKeyFindForward12 = "FindForward12";
        /// <summary>
        /// sKeyFindforward13
        /// </summary>
        public const string sKeyFindForward13 = "FindForward13";
        /// <summary>
        /// sKeyFindforward14
        /// </summary>
        public const string sKeyFindForward14 = "FindForward14";
        /// <summary>
        /// sKeyFindforward15
        /// </summary>
        public const string sKeyFindForward15 = "FindForward15";
        ///<summary>
        ///sKeyStart
        /// </summary>
        public const string sKeyStart = "Start";
        ///<summary>
        ///sKeyStop
        /// </summary>
        public const string sKeyStop = "Stop";
        ///<summary>
        ///sKeyvariable
        /// </summary>
        public const string sKeyVariable = "Variable";
        ///<summary>
        ///sKeyBackwrite
        /// </summary>
        public const string sKeyBackWrite = "BackWrite";
        ///<summary>
        ///sKeyOrder
        /// </summary>
        public const string sKeyOrder = "Order";
        ///<summary>
        ///sKeytemplate
        /// </summary>
        public const string sKeyTemplate = "Template";
        ///<summary>
        ///sKeyLanguage
        /// </summary>
        public const string sKeyLanguage = "Language";
        ///<summary>
        ///sKeyrule
        /// </summary>
        public const string sKeyRule = "Rule";
        ///<summary>
        ///sKeySubmitClose
        /// </summary>
        public const string sKeySubmitClose = "SubmitClose";
        ///<summary>
        ///sKeySubmitAlter
        /// </summary>
        public const string sKeySubmitAlter = "SubmitAlter";
        ///<summary>
        ///sKeySubmitAuditn
        /// </summary>
        public const string sKeySubmitAudit = "SubmitAudit";
        ///<summary>
        ///sKeyXD
        /// </summary>
        public const string sKeyXD = "XD";
        ///<summary>
        ///sKeyTongbu
        /// </summary>
        public const string sKeyTongBu = "TongBu";
        ///<summary>
        ///sKeyPause
        /// </summary>
        public const string sKeyPause = "Pause";
        ///<summary>
        ///sKeyPublish
        /// </summary>
        public const string sKeyPublish = "Publish";
        ///<summary>
        ///sKeyProof
        /// </summary>
        public const string sKeyProof = "Proof";
        ///<summary>
        ///sKeyCheXiao
        /// </summary>
        public const string sKeyCheXiao = "CheXiao";
        ///<summary>
        ///sKeyLoadBOM
        /// </summary>
        public const string sKeyLoadBOM = "LoadBOM";
        /// <summary>
        /// sKeyMoveUpBOMChild
        /// </summary>
        public const string sKeyMoveUpBOMChild = "MoveUpBOMChild";
        /// <summary>
        /// sKeyCopyWorkFlow
        /// </summary>
        public const string sKeyCopyWorkFlow = "CopyWorkFlow";
        /// <summary>
        /// sKeyPsateWorkFlow
        /// </summary>
        public const string sKeyPasteWorkFlow = "PasteWorkFlow";
        /// <summary>
        /// sKeyCopyNode
        /// </summary>
        public const string sKeyCopyNode = "CopyNode";
        /// <summary>
        /// sKeyPasteNode
        /// </summary>
        public const string sKeyPasteNode = "PasteNode";
        /// <summary>
        /// sKeyClass
        /// </summary>
        public const string sKeyClass = "Class";
        /// <summary>
        /// sKeyNewClass
        /// </summary>
        public const string sKeyNewClass = "NewClass";
        /// <summary>
        /// sKeyModifyClass
        /// </summary>
        public const string sKeyModifyClass = "ModifyClass";
        /// <summary>
        /// sKeyDeleteClass
        /// </summary>
        public const string sKeyDeleteClass = "DeleteClass";
        /// <summary>
        /// sKeyCopyNew
        /// </summary>
        public const string sKeyCopyNew = "CopyNew";
        /// <summary>
        /// sKeyImportData
        /// </summary>
        public const string sKeyImportData = "ImportData";
        /// <summary>
        /// sKeyImportClassData
        /// </summary>
        public const string sKeyImportClassData = "ImportClassData";
        ///<summary>
        ///sKeyBatch
        /// </summary>
        public const string sKeyBatch = "Batch";
        /// <summary>
        /// sKeyDocList
        /// </summary>
        public const string sKeyDocList = "DocList";
        /// <summary>
        /// sKeyDocManage
        /// </summary>
        public const string sKeyDocManage = "DocManage";

        /// <summary>
        /// sKeyUseTemplatePrint
        /// </summary>
        public const string sKeyUseTemplatePrint = "UseTemplatePrint";

         ///<summary>
        ///sCapSketchDesign
        /// </summary>
        public const string sCapUIDesign = "界面设计";
        ///<summary>
        ///sCapUIRYDesign
        /// </summary>
        public const string sCapUIRYDesign = "栏目设置";
        ///<summary>
        ///sCapUIRYDesignRst
        /// </summary>
        public const string sCapUIRYDesignRst = "重置";
        ///<summary>
        ///sCapVoid
        /// </summary>
        public const string sCapVoid = "作废";
        ///<summary>
        ///sCapHZ
        /// </summary>
        public const string sCapHZ = "红字";
        ///<summary>
        ///sCapNew
        /// </summary>
        public const string sCapNew = "新增";
        ///<summary>
        ///sCapModify;
        /// </summary>
        public const string sCapModify = "修改";
        ///<summary>
        ///sCapManual
        /// </summary>
        public const string sCapManualNew = "手工新增";
        ///<summary>
        ///sCapCopyHead
        /// </summary>
        public const string sCapCopyHead = "复制表头";
        ///<summary>
        ///sCapCopyBody
        /// </summary>
        public const string sCapCopyBody = "复制表体";
        ///<summary>
        ///sCapCopyBill
        /// </summary>
        public const string sCapCopyBill = "复制整单";
        ///<summary>
        ///sCapAlter
        /// </summary>
        public const string sCapAlter = "变更";
        ///<summary>
        ///sCapAlterRecord
        /// </summary>
        public const string sCapAlterRecord = "变更记录";
        ///<summary>
        ///sCapCancel
        /// </summary>
        public const string sCapCancel = "放弃";
        ///<summary>
        ///sCapSave
        /// </summary>
        public const string sCapSave = "保存";
        ///<summary>
        ///sCapSaveSpecial
        /// </summary>
        public const string sCapSaveSpecial = "特殊保存";
        ///<summary>
        ///sCapDelete
        /// </summary>
        public const string sCapDelete = "删除";
        ///<summary>
        ///sCapSubmit
        /// </summary>
        public const string sCapSubmit = "提交";
        ///<summary>
        ///sCapSubmitFlow
        /// </summary>
        public const string sCapSubmitFlow = "提交流程";
        ///<summary>
        ///sCapRevoke
        /// </summary>
        public const string sCapRevoke = "撤回";
        ///<summary>
        ///sCVerifyPerioad
        /// </summary>
        public const string sCapVerifyPeriod = "审批时限";
        ///<summary>
        ///sCapEndConfirm
        /// </summary>
        public const string sCapEndConfirm = "终止流程";
        ///<summary>
        ///sCapComment
        /// </summary>
        public const string sCapComment = "批示";
        ///<summary>
        ///sCapAudit
        /// </summary>
        public const string sCapAudit = "审批";
        ///<summary>
        ///sCapDoconfirm
        /// </summary>
        public const string sCapDoConfirm = "审批";
        ///<summary>
        ///sCapAgree
        /// </summary>
        public const string sCapAgree = "确认";
        ///<summary>
        ///sCapRejectContinue
        /// </summary>
        public const string sCapRejectContinue = "不同意但继续后续审批";
        ///<summary>
        ///sCapReject
        /// </summary>
        public const string sCapReject = "不同意并驳回至提交人";
        ///<summary>
        ///sCapRejectFormer
        /// </summary>
        public const string sCapRejectFormer = "不同意并驳回至上一级";
        ///<summary>
        ///sCapUnconfirm
        /// </summary>
        public const string sCapUnConfirm = "弃审";
        ///<summary>
        ///sCapViewconfirm
        /// </summary>
        public const string sCapViewConfirm = "查审";
        ///<summary>
        ///sCapViewconfirmschedule
        /// </summary>
        public const string sCapViewConfirmSchedule = "审批进度查看";
        ///<summary>
        ///sCapViewconfirmresult
        /// </summary>
        public const string sCapViewConfirmResult = "审批结果查看";
        ///<summary>
        ///sCapViewconfirmlist
        /// </summary>
        public const string sCapViewConfirmList = "审批明细查看";
        ///<summary>
        ///sCapNormal
        /// </summary>
        public const string sCapBussiness = "业务";
        ///<summary>
        ///sCapFinaccounting
        /// </summary>
        public const string sCapFinancial = "账务";
        ///<summary>
        ///sCapDoAccount
        /// </summary>
        public const string sCapDoAccount = "记账";
        ///<summary>
        ///sCapVoucher
        /// </summary>
        public const string sCapVoucher = "凭证";
        ///<summary>
        ///sCapOpen
        /// </summary>
        public const string sCapOpen = "打开";
        ///<summary>
        ///sCapClose
        /// </summary>
        public const string sCapClose = "关闭";
        ///<summary>
        ///sCapLocate
        /// </summary>
        public const string sCapLocate = "定位";
        ///<summary>
        ///sCapFirst
        /// </summary>
        public const string sCapFirstPage = "首张";
        ///<summary>
        ///sCapPage
        /// </summary>
        public const string sCapPrePage = "前张";
        ///<summary>
        ///sCapLast
        /// </summary>
        public const string sCapNextPage = "后张";
        ///<summary>
        ///sCapEnd
        /// </summary>
        public const string sCapLastPage = "末张";
        ///<summary>
        ///sCapPrintWord
        /// </summary>
        public const string sCapPrintWord = "打印Word";
        ///<summary>
        ///sCapAccessory
        /// </summary>
        public const string sCapAccessory = "附件";
        ///<summary>
        ///sCapRefresh
        ///</summary>
        public const string sCapRefresh = "刷新";
        ///<summary>
        ///sCapApply
        /// </summary>
        public const string sCapApply = "确定";
        ///<summary>
        ///sCapFilter
        /// </summary>
        public const string sCapFilter = "筛选";
        ///<summary>
        ///sCapLookup
        /// </summary>
        public const string sCapLookup = "查看";
        ///<summary>
        ///sCapFilterByBOM
        /// </summary>
        public const string sCapFilterByBOM = "按产品结构筛选";
        ///<summary>
        ///sCapFilterByOther
        /// </summary>
        public const string sCapFilterByOther = "按其它条件筛选";
        ///<summary>
        ///sCapColSet
        /// </summary>
        public const string sCapColSet = "栏目";
        ///<summary>
        ///sCapColSet_Save
        /// </summary>
        public const string sCapColSet_Save = "保存当前栏目";
        ///<summary>
        ///sCapColSet_Set
        /// </summary>
        public const string sCapColSet_Set = "高级栏目设置";
        ///<summary>
        ///sCapAllSelect
        /// </summary>
        public const string sCapAllSelect = "全选";
        ///<summary>
        ///sCapAllUnSelect
        /// </summary>
        public const string sCapAllUnSelect = "全消";
        ///<summary>
        ///sCapLoadBOM
        /// </summary>
        public const string sCapLoadBOM = "加载";
        ///<summary>
        ///sCapImport
        /// </summary>
        public const string sCapImport = "导入";
        ///<summary>
        ///sCapImportDrawingProperties
        /// </summary>
        public const string sCapImportDrawingProperties = "导入";
        ///<summary>
        ///sCapImportDrawingStruct
        /// </summary>
        public const string sCapImportDrawingStruct = "集成图纸";
        ///<summary>
        ///sCapCheckout
        /// </summary>
        public const string sCapCheckout = "检出";
        ///<summary>
        ///sCapCheckin
        /// </summary>
        public const string sCapCheckin = "检入";
        ///<summary>
        ///sCapDownload
        /// </summary>
        public const string sCapDownload = "下载";
        ///<summary>
        ///sCapCompare
        /// </summary>
        public const string sCapCompare = "比较";
        ///<summary>
        ///sCapOutputToPrintDrawing
        /// </summary>
        public const string sCapOutputToPrintDrawing = "打印图纸";
        ///<summary>
        ///sCapDrawing
        /// </summary>
        public const string sCapDrawing = "二维图纸";
        ///<summary>
        ///sCapDrawing3d
        /// </summary>
        public const string sCap3DDrawing = "三维图纸";
        /// <summary>
        /// sCapClass
        /// </summary>
        public const string sCapClass = "分类";
        /// <summary>
        /// sCapNewClass
        /// </summary>
        public const string sCapNewClass = "新增分类";
        /// <summary>
        /// sCapModifyClass
        /// </summary>
        public const string sCapModifyClass = "修改分类";
        /// <summary>
        /// sCapDeleteClass
        /// </summary>
        public const string sCapDeleteClass = "删除分类";
        /// <summary>
        /// sCapCopyNew
        /// </summary>
        public const string sCapCopyNew = "复制新增";
        /// <summary>
        /// sCapImportData
        /// </summary>
        public const string sCapImportData = "导入数据";
        /// <summary>
        /// sCapImportClassData
        /// </summary>
        public const string sCapImportClassData = "导入分类数据";
        ///<summary>
        ///sCapBatch
        /// </summary>
        public const string sCapBatch = "批改";
        ///<summary>
        ///sCapFilterBase
        /// </summary>
        public const string sCapFilter_Base = "筛选";
        ///<summary>
        ///sCapAuthorization
        /// </summary>
        public const string sCapAuthorization = "授权";
        ///<summary>
        ///sCapCountermand
        /// </summary>
        public const string sCapCountermand = "收回";
        ///<summary>
        ///sCapJoinFind
        /// </summary>
        public const string sCapJoinFind = "联查";
        ///<summary>
        ///sCapFindBack
        /// </summary>
        public const string sCapFindBack = "上查";
        ///<summary>
        ///sCapFindForward
        /// </summary>
        public const string sCapFindForward = "下查";
       ///<summary>
        ///sCapStart
        /// </summary>
        public const string sCapStart = "启用";
        ///<summary>
        ///sCapStop
        /// </summary>
        public const string sCapStop = "停用";
        ///<summary>
        ///sCapCompute
        /// </summary>
        public const string sCapCompute = "运算";
        ///<summary>
        ///sCapSubmitClose
        /// </summary>
        public const string sCapSubmitClose = "提交关闭";
        ///<summary>
        ///sCapSubmitAlter
        /// </summary>
        public const string sCapSubmitAlter = "提交变更";
        ///<summary>
        ///sCapSubmitAudit
        /// </summary>
        public const string sCapSubmitAudit = "提交审批";
        ///<summary>
        ///sCapXD
        /// </summary>
        public const string sCapXD = "下达";
        ///<summary>
        ///sCapFirst
        /// </summary>
        public const string sCapFirst = "初签";
        ///<summary>
        ///sCapUnchain
        /// </summary>
        public const string sCapUnchain = "解除";
        ///<summary>
        ///sCapCutout
        /// </summary>
        public const string sCapCutout = "终止";
        ///<summary>
        ///sCapMoveUpBOMChild
        /// </summary>
        public const string sCapMoveUpBOMChild = "上移";
        ///<summary>
        ///sCapHulbill1
        /// </summary>
        public const string sCapHualBill1 = "参照单据1";
        ///<summary>
        ///sCapHulbill2
        /// </summary>
        public const string sCapHualBill2 = "参照单据2";
        ///<summary>
        ///sCapHulbill3
        /// </summary>
        public const string sCapHualBill3 = "参照单据3";
        ///<summary>
        ///sCapHulbill4
        /// </summary>
        public const string sCapHualBill4 = "参照单据4";
        ///<summary>
        ///sCapHulbill5
        /// </summary>
        public const string sCapHualBill5 = "参照单据5";
        ///<summary>
        ///sCapAddLine
        /// </summary>
        public const string sCapAddLine = "增行";
        ///<summary>
        ///sCapInsertLine
        /// </summary>
        public const string sCapInsertLine = "插行";
        ///<summary>
        ///sCapDeleteLine
        /// </summary>
        public const string sCapDeleteLine = "删行";
        ///<summary>
        ///sCapSplitLine
        /// </summary>
        public const string sCapSplitLine = "拆行";
        ///<summary>
        ///sCapMoveup
        /// </summary>
        public const string sCapMoveUp = "上移";
        ///<summary>
        ///sCapMoveDown
        /// </summary>
        public const string sCapMoveDown = "下移";
        ///<summary>
        ///sCapMovetop
        /// </summary>
        public const string sCapMoveTop = "最上";
        ///<summary>
        ///sCapMovebottom
        /// </summary>
        public const string sCapMoveBottom = "最下";
        ///<summary>
        ///sCapBussiness1
        /// </summary>
        public const string sCapBussiness1 = "业务1";
        ///<summary>
        ///sCapBussiness2
        /// </summary>
        public const string sCapBussiness2 = "业务2";
        ///<summary>
        ///sCapBussiness3
        /// </summary>
        public const string sCapBussiness3 = "业务3";
        ///<summary>
        ///sCapBussiness4
        /// </summary>
        public const string sCapBussiness4 = "业务4";
        ///<summary>
        ///sCapBussiness5
        /// </summary>
        public const string sCapBussiness5 = "业务5";
        /// <summary>
        /// sCapBussiness6
        /// </summary>
        public const string sCapBussiness6 = "业务6";
        /// <summary>
        /// sCapBussiness7
        /// </summary>
        public const string sCapBussiness7 = "业务7";
        /// <summary>
        /// sCapBussiness8
        /// </summary>
        public const string sCapBussiness8 = "业务8";
        /// <summary>
        /// sCapBussiness9
        /// </summary>
        public const string sCapBussiness9 = "业务9";
        /// <summary>
        /// sCapBussiness0
        /// </summary>
        public const string sCapBussiness10 = "业务10";

        ///<summary>
        ///sCapFinaccounting1
        /// </summary>
        public const string sCapFinancial1 = "账务1";
        ///<summary>
        ///sCapFinaccnting2
        /// </summary>
        public const string sCapFinancial2 = "账务2";
        ///<summary>
        ///sCapFinaccouting3
        /// </summary>
        public const string sCapFinancial3 = "账务3";
        ///<summary>
        ///sCapFinaccounting4
        /// </summary>
        public const string sCapFinancial4 = "账务4";
        ///<summary>
        ///sCapFinaccounting5
        /// </summary>
        public const string sCapFinancial5 = "账务5";
        /// <summary>
        /// sCapFinaccounting6
        /// </summary>
        public const string sCapFinancial6 = "账务6";
        /// <summary>
        /// sCapFinaccounting7
        /// </summary>
        public const string sCapFinancial7 = "账务7";
        /// <summary>
        /// sCapFinaccounting8
        /// </summary>
        public const string sCapFinancial8 = "账务8";
        /// <summary>
        /// sCapFinaccounting9
        /// </summary>
        public const string sCapFinancial9 = "账务9";
        /// <summary>
        /// sCapFinaccounting0
        /// </summary>
        public const string sCapFinancial10 = "账务10";
        ///<summary>
        ///sCapVariable
        /// </summary>
        public const string sCapVariable = "变量";
        ///<summary>
        ///sCapRule
        /// </summary>
        public const string sCapRule = "规则";
        ///<summary>
        ///sCapBackWrite
        /// </summary>
        public const string sCapBackWrite = "回写";
        ///<summary>
        ///sCaptemplate
        /// </summary>
        public const string sCapTemplate = "模版";
        ///<summary>
        ///sCaplanguage
        /// </summary>
        public const string sCapLanguage = "语言";
        ///<summary>
        ///sCapUpLoad
        /// </summary>
        public const string sCapUpload = "上传";
        ///<summary>
        ///sCapOrder
        /// </summary>
        public const string sCapOrder = "顺序";
        ///<summary>
        ///sCapPublish
        /// </summary>
        public const string sCapPublish = "发布";
        ///<summary>
        ///sCapCopy
        /// </summary>
        public const string sCapCopy = "复制";
        ///<summary>
        ///sCapChexiao
        /// </summary>
        public const string sCapCheXiao = "撤销";
        ///<summary>
        ///sCapTongBu
        /// </summary>
        public const string sCapTongBu = "同步";
        ///<summary>
        ///sCaPause
        /// </summary>
        public const string sCapPause = "暂停";
        /// <summary>
        /// sCapCopyWorkFlow
        /// </summary>
        public const string sCapCopyWorkFlow = "复制";
        /// <summary>
        /// sCapPasteWorkFlow
        /// </summary>
        public const string sCapPasteWorkFlow = "粘贴";
        /// <summary>
        /// sCapCopyNode
        /// </summary>
        public const string sCapCopyNode = "复制节点";
        /// <summary>
        /// sCapPasteNode
        /// </summary>
        public const string sCapPasteNode = "粘贴节点";
        /// <summary>
        /// sCapDocList
        /// </summary>
        public const string sCapDocList = "目录";
        /// <summary>
        /// sCapDocManage
        /// </summary>
        public const string sCapDocManage = "管理";
        /// <summary>
        /// sCapOutput
        /// </summary>
        public const string sCapOutput = "输出";

        /// <summary>
        /// sCapOutputToPreView
        /// </summary>
        public const string sCapOutputToPreView = "打印预览";

        ///<summary>
        ///sCapOutputToPrinter
        /// </summary>
        public const string sCapOutputToPrinter = "打印";

        ///<summary>
        ///sCapOutputToExcel
        /// </summary>
        public const string sCapOutputToExcel = "输出";

        ///<summary>
        ///sCapExit
        /// </summary>
        public const string sCapExit = "退出";

        #region "导入数据模版存放的路径名称"

        /// <summary>
        /// 导入用的模版的文件夹名
        /// </summary>
        public const string sImportTemplateDirName = "ImportTemplate";
        #endregion        
    }
}
