/*
 * Supplies data-access managers through one process-wide object that exposes a long list of
 * read-only properties. Instance creates that object lazily under a lock. Each property getter
 * then constructs a new manager. Most getters choose between a ZalmeRia class and a local class by
 * reading the static ISaliSrv flag, while a fixed group always builds one side. The class holds no
 * instance fields, so Instance and a freshly constructed ManagerBase hand out the same kinds of
 * managers. Dispose only logs and forces a garbage collection, and it leaves Instance pointing at
 * the same object.
 */
using System;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.DAL.ItemInfo;
using MILELOR.Food.DAL.DealOff;
using MILELOR.Food.DAL.Calculation;
using MILELOR.Food.DAL.spec;
using MILELOR.Food.DAL.Interface.CookPrint;
using MILELOR.Food.DAL.CookPrint;
using MILELOR.Food.DAL.Interface.System;
using MILELOR.Food.DAL.System;
using MILELOR.Food.DAL.Cmpy;
using MILELOR.Food.DAL.Vpay;
using MILELOR.Food.DAL.Bookkeeping;
using MILELOR.Food.DAL.Purchase;
using MILELOR.Food.DAL.Interface.System;
using MILELOR.Food.DAL.ZalmeRia;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Hands out one data manager per property. Most getters read StaticModel.ISaliSrv on every
    /// call and build the ZalmeRia implementation when it is true, or the local-database one when
    /// it is false. Each call builds a new object, so nothing is cached or shared between callers.
    /// A caller that keeps a returned manager keeps that backend even if the flag changes later. To
    /// add a manager, follow the same if/else shape and add the member to IManagerBase as well.
    /// </summary>
    public class ManagerBase : IManagerBase
    {

        ///// <summary>
        ///// 单态模式
        ///// </summary>
        private static IManagerBase _instance = null;
        /// <summary>
        /// Private static lock used only by Instance. No code outside this class can lock on it, so
        /// nothing else can hold up the first creation.
        /// </summary>
        private static readonly object locker = new object();
        /// <summary>
        /// Lazy process-wide instance built with a double null check. The outer test lets every
        /// call after the first return without locking. The inner test, repeated inside the lock,
        /// stops two threads that both saw null from each building an object.
        /// </summary>
        public static IManagerBase Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Only the thread holding the lock may create the object. A thread that was
                    // waiting here finds _instance already set when it reaches the inner check, so
                    // it skips creation and returns the stored object.
                    lock (locker)
                        if (_instance == null)
                            _instance = new ManagerBase();
                }
                // Returns the interface type, so callers see only IManagerBase members, not
                // anything added to ManagerBase alone.
                return _instance;
            }
        }

        /// <summary>
        /// Public and empty, so code may also build its own ManagerBase besides Instance. With no
        /// fields to set up, such an object returns the same kinds of managers, though Instance ==
        /// new ManagerBase() is false.
        /// </summary>
        public ManagerBase()
        {
            
        }

        
        /// <summary>
        /// Same pattern as every switched getter below: ISaliSrv is read at call time and a fresh
        /// manager is built. The two classes share a name but live in the ZalmeRia and PosSale
        /// namespaces, so the full namespace picks the backend.
        /// </summary>
        public IDalPosPayManager PosPayManager
        {
            get
            {
                // Worked example: with ISaliSrv true, two reads of PosPayManager return two
                // distinct ZalmeRia objects. If the flag is set false before a third read, that
                // read returns a PosSale object, while the first two objects keep their ZalmeRia
                // behaviour.
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalPosPayManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalPosPayManager();
                }
            }
        }
        /// <summary>
        /// Returns the manager-style interface for desk room status. DeskRoomStatus further down
        /// returns IDalDeskRoomStatus from a different pair of classes, and the two should not be
        /// swapped.
        /// </summary>
        public DAL.Interface.IDeskRoomStatusManager DeskRoomStatusManager
        {
            get {

                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DeskRoomStatusManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DeskRoomStatusManager();
                }
            }
        }
        /// <summary>
        /// One of several desk-related getters. This one returns ISaleDeskManager, while
        /// PosSaleDesk and Desk below each return their own interface from their own pair of
        /// classes.
        /// </summary>
        public DAL.Interface.ISaleDeskManager SaleDeskManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.SaleDeskManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.SaleDeskManager();
                }
            }
        }
        /// <summary>
        /// The flag is tested here, at the moment of the call, and is not stored in the returned
        /// object. The backend of an HC manager therefore matches ISaliSrv only as it was when this
        /// getter ran.
        /// </summary>
        public DAL.Interface.IDalHCManager HCManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalHCManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalHCManager();
                }
            }
        }
        /// <summary>
        /// Both branches spell the namespace in full. The ZalmeRia and PosSale classes share the
        /// short name DetailtasteManager, so the full names decide which one is built without
        /// depending on the usings.
        /// </summary>
        public DAL.Interface.IDetailtasteManager DetailtasteManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DetailtasteManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DetailtasteManager();
                }
            }
        }
        /// <summary>
        /// Same ZalmeRia versus PosSale switch as the other Detail getters. A caller that needs
        /// both detail and detail-taste data gets two unrelated objects from two separate reads.
        /// </summary>
        public DAL.Interface.IDetailManager DetailManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DetailManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DetailManager();
                }
            }
        }
        /// <summary>
        /// Switched between the ZalmeRia and PosSale DetailcsManager classes by the flag read at
        /// call time.
        /// </summary>
        public IDetailcsManager DetailcsManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DetailcsManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DetailcsManager();
                }
            }
        }
        /// <summary>
        /// Switched between the ZalmeRia and PosSale MasterManager classes. Unlike
        /// PrintMasterManager further down, both branches here use full namespaces.
        /// </summary>
        public IMasterManager MasterManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.MasterManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.MasterManager();
                }
            }
        }
        
        /// <summary>
        /// The cloud class lives in ZalmeRia.ItemInfo and the local one in DAL.ItemInfo. The two
        /// namespaces mirror each other except for the ZalmeRia segment.
        /// </summary>
        public IDalSectInfo SectInfo
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.ItemInfo.DalSectInfo();
                }
                else
                {
                    return new MILELOR.Food.DAL.ItemInfo.DalSectInfo();
                }
            }
        }
        /// <summary>
        /// Switched between the ZalmeRia and PosSale OrderLockManager classes. Each read gives a
        /// new object, so any state one lock manager holds is not visible through the next read.
        /// </summary>
        public IOrderLockManager OrderLockManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.OrderLockManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.OrderLockManager();
                }
            }
        }
        /// <summary>
        /// Returns IWXOrderManager. This is a separate interface from the IDalWeCharOrder returned
        /// by WeCharOrder further down, and each comes from its own pair of classes.
        /// </summary>
        public MILELOR.Food.DAL.Interface.IWXOrderManager WXOrderManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.WXOrderManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.WXOrderManager();
                }
            }
        }
        /// <summary>
        /// Switched between the ZalmeRia and PosSale CookroomSetupManager classes by the current
        /// flag.
        /// </summary>
        public ICookroomSetupManager CookroomSetupManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.CookroomSetupManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.CookroomSetupManager();
                }
            }
        }
        /// <summary>
        /// Switched between the ZalmeRia and PosSale SellClearManager classes by the current flag.
        /// </summary>
        public ISellClearManager SellClearManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.SellClearManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.SellClearManager();
                }
            }
        }
        /// <summary>
        /// The else branch uses the short name. A type declared directly in MILELOR.Food.DAL or its
        /// parent namespaces binds first. Otherwise the name is looked up in the imported
        /// namespaces, and ZalmeRia, which also has a SheetNoManager, is among them. Moving or
        /// renaming the local class can therefore change what this name binds to.
        /// </summary>
        public ISheetNoManager SheetNoManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.SheetNoManager();
                }
                else
                {
                    return new SheetNoManager();
                }
            }
        }
        /// <summary>
        /// Switched between the ZalmeRia and PosSale SortDataManager classes, both named in full.
        /// </summary>
        public ISortDataManager SortDataManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.SortDataManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.SortDataManager();
                }
            }
        }
        /// <summary>
        /// Only the cloud branch is qualified. The local CookStyleManager is bound by its short
        /// name under the same lookup rule as SheetNoManager, and ZalmeRia is again one of the
        /// imported namespaces holding a class of that name.
        /// </summary>
        public ICookStyleManager CookStyleManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.CookStyleManager();
                }
                else
                {
                    return new CookStyleManager();
                }
            }
        }
        /// <summary>
        /// Cloud branch fully qualified, local branch by short name. Both branches return
        /// ICbInfoManager.
        /// </summary>
        public ICbInfoManager CbInfoManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.CbInfoManager();
                }
                else
                {
                    return new CbInfoManager();
                }
            }
        }


        /// <summary>
        /// The cloud branch is in ZalmeRia.CookPrint, and the local DalCookStatus is resolved by
        /// its short name through the usings.
        /// </summary>
        public Interface.CookPrint.IDalCookStatus CookStatus
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new DAL.ZalmeRia.CookPrint.DalCookStatus();
                }
                else
                {
                    return new DalCookStatus();
                }
            }
        }

        /// <summary>
        /// This getter ignores ISaliSrv and always returns the ZalmeRia implementation, even when
        /// the local-database mode is set.
        /// </summary>
        public Interface.IDalAdvertisement Advertisement
        {
            get { return new MILELOR.Food.DAL.ZalmeRia.Advertisement.DalAdvertisement(); }
        }

        /// <summary>
        /// Fixed to DalBookkeeping with no ISaliSrv check, so this manager does not change with the
        /// mode. The short name is found in MILELOR.Food.DAL or through the usings, and
        /// DAL.Bookkeeping is one of those.
        /// </summary>
        public Interface.IDalBookkeeping Bookkeeping
        {
            get { return new DalBookkeeping(); }
        }

        /// <summary>
        /// Always the DAL.System class, named in full. Unlike most System-area getters such as
        /// SysOper or SysCode, it has no ZalmeRia branch.
        /// </summary>
        public Interface.ISysSheetFlow SysSheetFlow
        {
            get { return new MILELOR.Food.DAL.System.DalSysSheetFlow(); }
        }

        /// <summary>
        /// Always the local DalCmpy class, whatever ISaliSrv says. In contrast, CmpyMasterManager
        /// and CmpyDetailManager further down are always the ZalmeRia classes.
        /// </summary>
        public Interface.IDalCmpy Cmpy
        {
            get { return new DalCmpy(); }
        }

        /// <summary>
        /// Always the local DalCmpyFlow class. CmpyFlowManager further down is the opposite case
        /// and is always built from ZalmeRia.
        /// </summary>
        public Interface.IDalCmpyFlow CmpyFlow
        {
            get { return new DalCmpyFlow(); }
        }
        /// <summary>
        /// The cloud version is in ZalmeRia.CookPrint. Do not confuse it with CookStyleManager
        /// above, which is a different interface.
        /// </summary>
        public IDalCookStyle CookStyle
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new DAL.ZalmeRia.CookPrint.DalCookStyle();
                }
                else
                {
                    return new DalCookStyle();
                }
            }
        }

        /// <summary>
        /// Flag true builds ZalmeRia.ItemInfo.DalItemInfo. Flag false builds the short-named
        /// DalItemInfo, which the usings can supply from DAL.ItemInfo. This property is named
        /// ItemInfo, like that namespace, but the name causes no clash here because the cloud
        /// branch starts its path from MILELOR.
        /// </summary>
        public IDalItemInfo ItemInfo
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.ItemInfo.DalItemInfo();
                }
                else
                {
                    return new DalItemInfo();
                }
            }
        }

        /// <summary>
        /// The cloud version comes from ZalmeRia.CookPrint, and the local one is bound by its
        /// short name.
        /// </summary>
        public IDalPrintDetail PrintDetail
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new DAL.ZalmeRia.CookPrint.DalPrintDetail();
                }
                else
                {
                    return new DalPrintDetail();
                }
            }
        }

        /// <summary>
        /// Among the print getters, this is the one whose cloud class sits directly in ZalmeRia
        /// rather than in ZalmeRia.CookPrint. The local class is named in full under DAL.CookPrint.
        /// </summary>
        public Interface.IDalPrintInfo PrintInfo
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalPrintInfo();
                }
                else
                {
                    return new MILELOR.Food.DAL.CookPrint.DalPrintInfo();
                }
            }
        }

        /// <summary>
        /// The cloud class comes from ZalmeRia.CookPrint. The local DalPrintDetailTaste is bound by
        /// its short name through the namespace lookup and the usings.
        /// </summary>
        public Interface.IDalPrintDetailTaste PrintDetailTaste
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.CookPrint.DalPrintDetailTaste();
                }
                else
                {
                    return new DalPrintDetailTaste();
                }
            }
        }

        /// <summary>
        /// Same layout as PrintDetailTaste: the cloud class comes from ZalmeRia.CookPrint and the
        /// local class is bound by its short name. Do not confuse this with PrintMasterManager,
        /// which returns a different interface.
        /// </summary>
        public Interface.IDalPrintMaster PrintMaster
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.CookPrint.DalPrintMaster();
                }
                else
                {
                    return new DalPrintMaster();
                }
            }
        }

        /// <summary>
        /// Both backends name their class DalPromotionCalculation inside parallel PromotionModule
        /// namespaces. The full paths keep them apart.
        /// </summary>
        public Interface.PromotionModule.IDalPromotionCalculation PromotionCalculation
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PromotionModule.DalPromotionCalculation();
                }
                else
                {
                    return new MILELOR.Food.DAL.PromotionModule.DalPromotionCalculation();
                }
            }
        }

        /// <summary>
        /// This property shares its name with the MILELOR.Food.DAL.PosSale namespace. Inside this
        /// class that causes no conflict, because every use of that namespace is written from
        /// MILELOR downward.
        /// </summary>
        public DAL.Interface.IDalPosSale PosSale
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PosSale.DalPosSale();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalPosSale();
                }
            }
        }

        /// <summary>
        /// A property named System hides the System namespace for simple names used in expressions
        /// inside this class. That is why Dispose reaches the garbage collector as
        /// global::System.GC.
        /// </summary>
        public DAL.Interface.System.IDalSystem System
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.System.DalSystem();
                }
                else
                {
                    return new MILELOR.Food.DAL.System.DalSystem();
                }
            }
        }

        /// <summary>
        /// Switched between ZalmeRia.PosSale and DAL.PosSale DalDeskRoom. DeskRoomType below
        /// follows the same namespace pairing.
        /// </summary>
        public DAL.Interface.PosSale.IDalDeskRoom DeskRoom
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PosSale.DalDeskRoom();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalDeskRoom();
                }
            }
        }

        /// <summary>
        /// Switched between ZalmeRia.PosSale and DAL.PosSale DalDeskRoomType by the flag read at
        /// call time.
        /// </summary>
        public DAL.Interface.PosSale.IDalDeskRoomType DeskRoomType
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PosSale.DalDeskRoomType();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalDeskRoomType();
                }
            }
        }

        /// <summary>
        /// The local discount class is in DAL.Calculation, and the cloud one sits directly in
        /// ZalmeRia.
        /// </summary>
        public DAL.Interface.IDalDiscount Discount
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalDiscount();
                }
                else
                {
                    return new MILELOR.Food.DAL.Calculation.DalDiscount();
                }
            }
        }

        /// <summary>
        /// Both sides use the lower-case spec namespace, ZalmeRia.spec and DAL.spec. Each read
        /// returns a fresh DalSpec.
        /// </summary>
        public DAL.Interface.IDalSpec Spec
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.spec.DalSpec();
                }
                else
                {
                    return new MILELOR.Food.DAL.spec.DalSpec();
                }
            }
        }

        /// <summary>
        /// The cloud class is in ZalmeRia.ItemInfo. The local DalPosPrice is bound by its short
        /// name, and DAL.ItemInfo is among the usings.
        /// </summary>
        public Interface.ItemInfo.IDalPosPrice PosPrice
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.ItemInfo.DalPosPrice();
                }
                else
                {
                    return new DalPosPrice();
                }
            }
        }

        /// <summary>
        /// The cloud DalItemCls sits directly in ZalmeRia, not in ZalmeRia.ItemInfo. The local
        /// class is reached by its short name.
        /// </summary>
        public IDalItemCls ItemCls
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalItemCls();
                }
                else
                {
                    return new DalItemCls();
                }
            }
        }

        /// <summary>
        /// The cloud class is directly in ZalmeRia and the local one is named in full under
        /// DAL.ItemInfo. The layout is the reverse of ItemTaste just below, where the cloud class
        /// is nested in ItemInfo.
        /// </summary>
        public IDalItemDetail ItemDetail
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalItemDetail();
                }
                else
                {
                    return new MILELOR.Food.DAL.ItemInfo.DalItemDetail();
                }
            }
        }

        /// <summary>
        /// The cloud class is in ZalmeRia.ItemInfo. The local DalItemTaste is reached by its short
        /// name.
        /// </summary>
        public IDalItemTaste ItemTaste
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.ItemInfo.DalItemTaste();
                }
                else
                {
                    return new DalItemTaste();
                }
            }
        }

        /// <summary>
        /// Switched between ZalmeRia.PosSale and DAL.PosSale DalSaleArea.
        /// </summary>
        public DAL.Interface.PosSale.IDalSaleArea SaleArea
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PosSale.DalSaleArea();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalSaleArea();
                }
            }
        }

        /// <summary>
        /// The cloud class is directly in ZalmeRia and the local one is in DAL.PosSale. Compare
        /// DeskRoomStatusManager near the top, which returns a different interface.
        /// </summary>
        public IDalDeskRoomStatus DeskRoomStatus
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalDeskRoomStatus();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalDeskRoomStatus();
                }
            }
        }

        /// <summary>
        /// Kitchen print access comes from the PosSale namespaces on both sides, not from
        /// CookPrint, even though the name suggests printing.
        /// </summary>
        public IDalKitchenPrint KitchenPrint
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PosSale.DalKitchenPrint();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalKitchenPrint();
                }
            }
        }

        /// <summary>
        /// Switched between ZalmeRia.PosSale and DAL.PosSale. Deal, DealStatic and DealFlow further
        /// down, by contrast, are each fixed to one class.
        /// </summary>
        public Interface.IDalPosDeal PosDeal
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PosSale.DalPosDeal();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalPosDeal();
                }
            }
        }

        /// <summary>
        /// The cloud class is in ZalmeRia.ItemInfo. The local DalTaste is reached by its short
        /// name.
        /// </summary>
        public Interface.ItemInfo.IDalTaste Taste
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.ItemInfo.DalTaste();
                }
                else
                {
                    return new DalTaste();
                }
            }
        }

        /// <summary>
        /// The local class is named in full under DAL.ItemStock. The cloud DalJxcStock sits
        /// directly in ZalmeRia.
        /// </summary>
        public IDalJxcStock JxcStock
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalJxcStock();
                }
                else
                {
                    return new MILELOR.Food.DAL.ItemStock.DalJxcStock();
                }
            }
        }

        /// <summary>
        /// Switched between ZalmeRia.System and a short-named local class. SysJh further down has
        /// no switch at all.
        /// </summary>
        public Interface.System.IDalSysLocalJh SysLocalJh
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.System.DalSysLocalJh();
                }
                else
                {
                    return new DalSysLocalJh();
                }
            }
        }

        /// <summary>
        /// The cloud DALSysCode is directly in ZalmeRia and the local one is in DAL.System. Both
        /// spell DAL in capitals.
        /// </summary>
        public IDALSysCode SysCode
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DALSysCode();
                }
                else
                {
                    return new MILELOR.Food.DAL.System.DALSysCode();
                }
            }
        }

        /// <summary>
        /// The cloud class is in ZalmeRia.System. The local DalSysOper is reached by its short
        /// name.
        /// </summary>
        public IDalSysOper SysOper
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.System.DalSysOper();
                }
                else
                {
                    return new DalSysOper();
                }
            }
        }

        /// <summary>
        /// The cloud class is in ZalmeRia.System. The local DALSysMenuCode is reached by its short
        /// name.
        /// </summary>
        public IDALSysMenuCode SysMenuCode
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.System.DALSysMenuCode();
                }
                else
                {
                    return new DALSysMenuCode();
                }
            }
        }

        /// <summary>
        /// The cloud class is in ZalmeRia.Vpay. The local DalVpaySheet is reached by its short
        /// name, and DAL.Vpay is among the usings.
        /// </summary>
        public Interface.IDalVpaySheet VpaySheet
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.Vpay.DalVpaySheet();
                }
                else
                {
                    return new DalVpaySheet();
                }
               }
        }

        /// <summary>
        /// The cloud class is in ZalmeRia.ItemInfo. The local DalSup is reached by its short name.
        /// </summary>
        public IDalSup Sup
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.ItemInfo.DalSup();
                }
                else
                {
                    return new DalSup();
                }
            }
        }

        /// <summary>
        /// Switched between ZalmeRia.PosSale and DAL.PosSale DalPosDeposit. PosDepositTmp below
        /// returns a separate interface from its own pair of classes.
        /// </summary>
        public Interface.IDalPosDeposit PosDeposit
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PosSale.DalPosDeposit();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalPosDeposit();
                }
            }
        }

        /// <summary>
        /// This getter ignores ISaliSrv and always returns ZalmeRia.LocalConfig.DalConfig.
        /// </summary>
        public Interface.IDalConfig Config
        {
            get {
                return new MILELOR.Food.DAL.ZalmeRia.LocalConfig.DalConfig();
            }
        }

        /// <summary>
        /// The cloud class is in ZalmeRia.ItemInfo. The local DalMenuType is reached by its short
        /// name.
        /// </summary>
        public IDalMenuType MenuType
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.ItemInfo.DalMenuType();
                }
                else
                {
                    return new DalMenuType();
                }
            }
        }

        /// <summary>
        /// Switched between ZalmeRia.PosSale and DAL.PosSale DalPosCheck by the flag read at call
        /// time.
        /// </summary>
        public Interface.IDalPosCheck PosCheck
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PosSale.DalPosCheck();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalPosCheck();
                }
            }
        }

        /// <summary>
        /// Switched between ZalmeRia.PosSale and DAL.PosSale DalDeskBooking.
        /// </summary>
        public Interface.IDalDeskBooking DeskBooking
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PosSale.DalDeskBooking();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalDeskBooking();
                }
            }
        }

        /// <summary>
        /// Always the ZalmeRia gift-voucher implementation, whatever ISaliSrv says.
        /// </summary>
        public Interface.IDalGiftVoucher GiftVoucher
        {
            get {
                return new MILELOR.Food.DAL.ZalmeRia.GiftVoucher.DalGiftVoucher();
            }
        }

        /// <summary>
        /// Always the short-named DalDeal, with no ISaliSrv check. The same caller may therefore
        /// get a ZalmeRia PosDeal and a local Deal at the same time.
        /// </summary>
        public Interface.IDalDeal Deal
        {
            get { return new DalDeal(); }
        }

        /// <summary>
        /// Always the short-named DalDealStatic, with no ISaliSrv check. PosDealStatic further down
        /// is the switched counterpart.
        /// </summary>
        public Interface.IDalDealStatic DealStatic
        {
            get { return new DalDealStatic(); }
        }

        /// <summary>
        /// The cloud class is in ZalmeRia.ItemInfo. The local DalPayInfo is reached by its short
        /// name.
        /// </summary>
        public IDalPayInfo PayInfo
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.ItemInfo.DalPayInfo();
                }
                else
                {
                    return new DalPayInfo();
                }
            }
        }

        /// <summary>
        /// Always the short-named DalDealFlow, with no flag check. PosDealFlow further down is the
        /// switched counterpart.
        /// </summary>
        public Interface.IDalDealFlow DealFlow
        {
            get { return new DalDealFlow(); }
        }

        /// <summary>
        /// The cloud class is in ZalmeRia.ItemInfo. The local DalOtherPay is reached by its short
        /// name.
        /// </summary>
        public IDalOtherPay OtherPay
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.ItemInfo.DalOtherPay();
                }
                else
                {
                    return new DalOtherPay();
                }
            }
        }

        /// <summary>
        /// The cloud DalDistPrc is directly in ZalmeRia and the local one is named in full under
        /// DAL.ItemInfo.
        /// </summary>
        public IDalDistPrc DistPrc
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalDistPrc();
                }
                else
                {
                    return new MILELOR.Food.DAL.ItemInfo.DalDistPrc();
                }
            }
        }

        /// <summary>
        /// Returns IDalBrand. The cloud class is directly in ZalmeRia and the local one is in
        /// DAL.ItemInfo. BrandManager further down returns a different interface.
        /// </summary>
        public IDalBrand Brand
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalBrand();
                }
                else
                {
                    return new MILELOR.Food.DAL.ItemInfo.DalBrand();
                }
            }
        }

        /// <summary>
        /// The cloud class is in ZalmeRia.ItemInfo. The local DalBranchPrice is reached by its
        /// short name.
        /// </summary>
        public Interface.IBranchPrice BranchPrice
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.ItemInfo.DalBranchPrice();
                }
                else
                {
                    return new DalBranchPrice();
                }
            }
        }

        /// <summary>
        /// Returns IDalBranch. The cloud class is directly in ZalmeRia and the local DalBranch is
        /// reached by its short name. BranchManager further down is a separate interface.
        /// </summary>
        public IDalBranch Branch
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalBranch();
                }
                else
                {
                    return new DalBranch();
                }
            }
        }

        /// <summary>
        /// The cloud DalItemImg is directly in ZalmeRia. The local class is reached by its short
        /// name, under the same lookup rule described for SheetNoManager.
        /// </summary>
        public IDalItemImg ItemImg
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalItemImg();
                }
                else
                {
                    return new DalItemImg();
                }
            }
        }

        /// <summary>
        /// This is the only getter that spells the flag as MILELOR.Food.Model.Static.StaticModel.
        /// It reads the same setting as the shorter form used elsewhere.
        /// </summary>
        public IDalSize Size
        {
            get {
                if (MILELOR.Food.Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.ItemInfo.DalSize();
                }
                else
                {
                    return new DalSize();
                }
            }
        }

        /// <summary>
        /// Both backends keep this class in an ItemStock namespace, ZalmeRia.ItemStock and
        /// DAL.ItemStock.
        /// </summary>
        public Interface.IDalItemNothing ItemNothing
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.ItemStock.DalItemNothing();
                }
                else
                {
                    return new MILELOR.Food.DAL.ItemStock.DalItemNothing();
                }
            }
        }

        /// <summary>
        /// Always the ZalmeRia implementation; ISaliSrv is not read.
        /// </summary>
        public Interface.IDalRuKuYanShouDan RuKuYanShouDan
        {
            get { return new MILELOR.Food.DAL.ZalmeRia.DalRuKuYanShouDan(); }
        }

        /// <summary>
        /// The Cmpy flow, master and detail managers always come from ZalmeRia, whatever the
        /// setting.
        /// </summary>
        public ICmpyFlowManager CmpyFlowManager
        {
            get { return new MILELOR.Food.DAL.ZalmeRia.CmpyFlowManager(); }
        }

        /// <summary>
        /// Always the ZalmeRia implementation; ISaliSrv is not read.
        /// </summary>
        public ICmpyMasterManager CmpyMasterManager
        {
            get { return new MILELOR.Food.DAL.ZalmeRia.CmpyMasterManager(); }
        }

        /// <summary>
        /// Always the ZalmeRia implementation; ISaliSrv is not read.
        /// </summary>
        public ICmpyDetailManager CmpyDetailManager
        {
            get { return new MILELOR.Food.DAL.ZalmeRia.CmpyDetailManager(); }
        }

        /// <summary>
        /// The cloud class is directly in ZalmeRia. The local PrintMasterManager is reached by its
        /// short name, and ZalmeRia, being imported, also offers that name.
        /// </summary>
        public Interface.IPrintMasterManager PrintMasterManager
        {
            get { 
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PrintMasterManager();
                }
                else
                {
                    return new PrintMasterManager();
                }
            }
        }

        /// <summary>
        /// Cloud branch fully qualified, local branch by short name. This is the same pattern as
        /// the other print manager getters in this group.
        /// </summary>
        public IPrintInfoManager PrintInfoManager
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PrintInfoManager();
                }
                else
                {
                    return new PrintInfoManager();
                }
            }
        }

        /// <summary>
        /// Cloud branch fully qualified, local branch by short name. Returns
        /// IPrintDetailTasteManager.
        /// </summary>
        public IPrintDetailTasteManager PrintDetailTasteManager
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PrintDetailTasteManager();
                }
                else
                {
                    return new PrintDetailTasteManager();
                }
            }
        }

        /// <summary>
        /// Cloud branch fully qualified, local branch by short name. Returns IPrintDetailManager.
        /// </summary>
        public IPrintDetailManager PrintDetailManager
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PrintDetailManager();
                }
                else
                {
                    return new PrintDetailManager();
                }
            }
        }

        /// <summary>
        /// Returns IBranchManager, separate from IDalBranch above. The cloud branch is fully
        /// qualified and the local branch uses the short name.
        /// </summary>
        public IBranchManager BranchManager
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.BranchManager();
                }
                else
                {
                    return new BranchManager();
                }
            }
        }

        //**************广告***************
        public IAdvertisementManager AdvertisementManager
        {
            // Always the ZalmeRia implementation; ISaliSrv is not read.
            get { return new MILELOR.Food.DAL.ZalmeRia.AdvertisementManager(); }
        }

        /// <summary>
        /// The cloud DalSysMenuColumn is directly in ZalmeRia. The local class is reached by its
        /// short name.
        /// </summary>
        public ISysMenuColumn SysMenuColumn
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalSysMenuColumn();
                }
                else
                {
                    return new DalSysMenuColumn();
                }
            }
        }

        /// <summary>
        /// The member getters below are mixed. VipCard, VPayVipInfo, VipType, VipIntegralExChange,
        /// VipIntegral and Vipdebt always use ZalmeRia. VipFlow, VipInfo, VipBranchLimit, VipRetu
        /// and VipSpareGive always use DAL.VipInfo. None of them reads ISaliSrv.
        /// </summary>
        public IDalVipCard VipCard
        {
            get { return new MILELOR.Food.DAL.ZalmeRia.VipInfo.DalVipCard(); }
        }

        public IDalVipFlow VipFlow
        {
            get { return new MILELOR.Food.DAL.VipInfo.DalVipFlow(); }
        }

        public IDalVipInfo VipInfo
        {
            get { return new MILELOR.Food.DAL.VipInfo.DalVipInfo(); }
        }

        /// <summary>
        /// Always the ZalmeRia implementation.
        /// </summary>
        public IDalVPayVipInfo VPayVipInfo
        {
            get { return new MILELOR.Food.DAL.ZalmeRia.DalVPayVipInfo(); }
        }

        /// <summary>
        /// Always the ZalmeRia implementation.
        /// </summary>
        public IDalVipType VipType
        {
            get { return new MILELOR.Food.DAL.ZalmeRia.DalVipType(); }
        }

        /// <summary>
        /// The cloud class is in ZalmeRia.Purchase. The local DalPiMaster is reached by its short
        /// name, and DAL.Purchase is among the usings.
        /// </summary>
        public Interface.IDalPiMaster PiMaster
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.Purchase.DalPiMaster();
                }
                else
                {
                    return new DalPiMaster();
                }
            }
        }

        /// <summary>
        /// The Cmpytot master and detail managers always come from ZalmeRia.
        /// </summary>
        public ICmpytotMasterManager CmpytotMasterManager
        {
            get { return new MILELOR.Food.DAL.ZalmeRia.CmpytotMasterManager(); }
        }
        
        /// <summary>
        /// Always the ZalmeRia implementation.
        /// </summary>
        public ICmpytotDetailManager CmpytotDetailManager
        {
            get { return new MILELOR.Food.DAL.ZalmeRia.CmpytotDetailManager(); }
        }

        /// <summary>
        /// Returns IBrandManager, separate from IDalBrand above. The cloud branch is fully
        /// qualified and the local branch uses the short name.
        /// </summary>
        public IBrandManager BrandManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.BrandManager();
                }
                else
                {
                    return new BrandManager();
                }
            }
        }

        /// <summary>
        /// The cloud DalWeCharOrder is directly in ZalmeRia and the local one is named in full
        /// under DAL.WeCharOrder.
        /// </summary>
        public Interface.IDalWeCharOrder WeCharOrder
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalWeCharOrder();
                }
                else
                {
                    return new MILELOR.Food.DAL.WeCharOrder.DalWeCharOrder(); 
                }
            }
        }

        /// <summary>
        /// Always the ZalmeRia VipIntegralChange implementation.
        /// </summary>
        public IVipIntegralExChange VipIntegralExChange
        {
            get { return new MILELOR.Food.DAL.ZalmeRia.VipIntegralChange.DalVipIntegralExChange(); }
        }

        public IVipBranchLimit VipBranchLimit
        {
            get { return new MILELOR.Food.DAL.VipInfo.DalVipBranchLimit(); }
        }

        /// <summary>
        /// Always the ZalmeRia VipInfo implementation.
        /// </summary>
        public IVipIntegral VipIntegral
        {
            get { return new MILELOR.Food.DAL.ZalmeRia.VipInfo.DalVipIntegral(); }
        }

        public IVipRetu VipRetu
        {
            get { return new MILELOR.Food.DAL.VipInfo.DalVipRetu(); }
        }

        public IVipSpareGive VipSpareGive
        {
            get { return new MILELOR.Food.DAL.VipInfo.DalVipSpareGive(); }
        }

        /// <summary>
        /// Always the ZalmeRia VipDebt implementation.
        /// </summary>
        public IVipdebt Vipdebt
        {
            get { return new MILELOR.Food.DAL.ZalmeRia.VipDebt.DalVipdebt(); }
        }


        /// <summary>
        /// The cloud class is in ZalmeRia.System. The local DalDesktop is reached by its short
        /// name.
        /// </summary>
        public IDesktop Desktop
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.System.DalDesktop();
                }
                else
                {
                    return new DalDesktop();
                }
            }
        }

        /// <summary>
        /// The cloud class is directly in ZalmeRia and the local one is in DAL.System.
        /// </summary>
        public IPosException PosException
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalPosException();
                }
                else
                {
                    return new MILELOR.Food.DAL.System.DalPosException();
                }
            }
        }

        /// <summary>
        /// The cloud class is directly in ZalmeRia and the local one is in DAL.System.
        /// OperDetailLog below uses the same pairing.
        /// </summary>
        public IOperateLog OperateLog
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalOperateLog();
                }
                else
                {
                    return new MILELOR.Food.DAL.System.DalOperateLog();
                }
            }
        }

        /// <summary>
        /// Both classes are named OperDetailLog, one directly in ZalmeRia and one in DAL.System.
        /// Only the namespace tells them apart.
        /// </summary>
        public Interface.IOperDetailLog OperDetailLog
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.OperDetailLog();
                }
                else
                {
                    return new MILELOR.Food.DAL.System.OperDetailLog();
                }
            }
        }

        /// <summary>
        /// The cloud DalRole is directly in ZalmeRia and the local one is in DAL.System.
        /// </summary>
        public IRole Role
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalRole();
                }
                else
                {
                    return new MILELOR.Food.DAL.System.DalRole();
                }
            }
        }

        /// <summary>
        /// The cloud DALSysMenu is directly in ZalmeRia. The local class is reached by its short
        /// name, and ZalmeRia is again among the imported namespaces that hold it.
        /// </summary>
        public ISysMenu SysMenu
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DALSysMenu();
                }
                else
                {
                    return new DALSysMenu();
                }
            }
        }

        /// <summary>
        /// Always the short-named DalSysJh, with no flag check. SysLocalJh above is switched.
        /// </summary>
        public ISysJh SysJh
        {
            get { return new DalSysJh(); }
        }

        /// <summary>
        /// The cloud class is directly in ZalmeRia and the local one is in DAL.Storage.
        /// </summary>
        public IStorage Storage
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalStorage();
                }
                else
                {
                    return new MILELOR.Food.DAL.Storage.DalStorage();
                }
            }
        }


        /// <summary>
        /// The cloud class is directly in ZalmeRia and the local one is in DAL.SimpleSaleReport.
        /// </summary>
        public ISimpleReport SimpleReport
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalSimpleReport();
                }
                else
                {
                    return new MILELOR.Food.DAL.SimpleSaleReport.DalSimpleReport();
                }
            }
        }

        /// <summary>
        /// The cloud class is directly in ZalmeRia and the local one is in DAL.Service.
        /// </summary>
        public IPosService PosService
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalPosService();
                }
                else
                {
                    return new MILELOR.Food.DAL.Service.DalPosService();
                }
            }
        }

        /// <summary>
        /// Switched between the ZalmeRia and PosSale WmtelManager classes, both named in full.
        /// </summary>
        public IWmtelManager WmtelManager
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.WmtelManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.WmtelManager();
                }
            }
        }

        /// <summary>
        /// Switched between ZalmeRia.PosSale and DAL.PosSale. DealFlow above has no switch.
        /// </summary>
        public IDalPosDealFlow PosDealFlow
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PosSale.DalPosDealFlow();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalPosDealFlow();
                }
            }
        }

        /// <summary>
        /// Switched between ZalmeRia.PosSale and DAL.PosSale. DealStatic above has no switch.
        /// </summary>
        public Interface.IDalPosDealStatic PosDealStatic
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PosSale.DalPosDealStatic();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalPosDealStatic();
                }
            }
        }

        /// <summary>
        /// Returns ISheetNo. This is separate from SheetNoManager and SaleSheetNo, which each come
        /// from their own classes. Here the cloud class is directly in ZalmeRia and the local one
        /// is in DAL.PosSale.
        /// </summary>
        public ISheetNo SheetNo
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalSheetNo();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalSheetNo();
                }
            }
        }

        /// <summary>
        /// The cloud class is directly in ZalmeRia and the local one is in DAL.PosSale.
        /// </summary>
        public IDalSaleSheetNo SaleSheetNo
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalSaleSheetNo();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalSaleSheetNo();
                }
            }
        }

        /// <summary>
        /// Switched between ZalmeRia.PosSale and DAL.PosSale DalPosSaleDesk.
        /// </summary>
        public Interface.IDalPosSaleDesk PosSaleDesk
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PosSale.DalPosSaleDesk();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalPosSaleDesk();
                }
            }
        }

        /// <summary>
        /// The cloud class is directly in ZalmeRia and the local one is in DAL.PosSale.
        /// </summary>
        public IDalReminderFlow ReminderFlow
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalReminderFlow();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalReminderFlow();
                }
            }
        }

        /// <summary>
        /// The cloud class is directly in ZalmeRia and the local one is in DAL.PosSale.
        /// </summary>
        public IDalPosSaledeskflow PosSaledeskflow
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalPosSaledeskflow();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalPosSaledeskflow();
                }
            }
        }

        /// <summary>
        /// Returns IDalPosPay, separate from the PosPayManager and PosPayTemp getters. The cloud
        /// class is in ZalmeRia.PosSale.
        /// </summary>
        public Interface.PosSale.IDalPosPay PosPay
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PosSale.DalPosPay();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalPosPay();
                }
            }
        }

        /// <summary>
        /// The cloud class is directly in ZalmeRia and the local one is in DAL.PosSale.
        /// </summary>
        public IDalPosSaleTmpManager PosSaleTmpManager
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalPosSaleTmpManager();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalPosSaleTmpManager();
                }
            }
        }

        /// <summary>
        /// The cloud class is in ZalmeRia.PosSale and the local one is in DAL.PosSale. PosDeposit
        /// above returns the non-temporary interface.
        /// </summary>
        public Interface.PosSale.IDalPosDepositTmp PosDepositTmp
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.PosSale.DalPosDepositTmp();
                }
                else
                {
                    return new MILELOR.Food.DAL.PosSale.DalPosDepositTmp();
                }
            }
        }

        /// <summary>
        /// The property name keeps the Dal prefix of its class. The cloud branch is fully qualified
        /// and the local branch uses the short name.
        /// </summary>
        public IDalPayTmpInfo DalPayTmpInfo
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalPayTmpInfo();
                }
                else
                {
                    return new DalPayTmpInfo();
                }
             }
        }

        /// <summary>
        /// Returns IDesk. The cloud DalDesk is directly in ZalmeRia and the local one is reached by
        /// its short name.
        /// </summary>
        public IDesk Desk
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalDesk();
                }
                else
                {
                    return new DalDesk();
                }
             }
        }

        /// <summary>
        /// The cloud class is directly in ZalmeRia. The local DalPosMoreSale is reached by its
        /// short name.
        /// </summary>
        public IDalPosMoreSale PosMoreSale
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalPosMoreSale();
                }
                else
                {
                   return new DalPosMoreSale();
                }
            }
        }

        /// <summary>
        /// Cloud branch fully qualified, local TDInfo reached by its short name. Both branches use
        /// the same class name.
        /// </summary>
        public ITDInfo TDInfo
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.TDInfo();
                }
                else
                {
                   return new TDInfo();
                }
             }
        }

        /// <summary>
        /// The cloud class is directly in ZalmeRia. The local DalPosPayTemp is reached by its short
        /// name.
        /// </summary>
        public IDalPosPayTemp PosPayTemp
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalPosPayTemp();
                }
                else
                {
                    return new DalPosPayTemp();
                }
            }
        }

        /// <summary>
        /// The cloud class is directly in ZalmeRia. The local DalRptTotCash is reached by its short
        /// name.
        /// </summary>
        public IDalRptTotCash RptTotCash
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalRptTotCash();
                }
                else
                {
                    return new DalRptTotCash();
                }
             }
        }

        /// <summary>
        /// Releases no field, since ManagerBase holds none. It writes a debug log line and then
        /// runs a process-wide garbage collection, which affects every object in the process and
        /// not only the managers built here. _instance is not cleared, so Instance returns the same
        /// object after this call.
        /// </summary>
        public void Dispose()
        {
            Utility.Log.WriteDebug("回收managerBase资源");
            // Collect runs first so that objects found unreachable in this pass have their
            // finalizers queued. WaitForPendingFinalizers then blocks the calling thread until
            // those finalizers have run. Swapping the two calls would wait only on finalizers
            // queued before the collection.
            global::System.GC.Collect();
            global::System.GC.WaitForPendingFinalizers();
        }


        /// <summary>
        /// The cloud class is directly in ZalmeRia. The local DalOtherCost is reached by its short
        /// name. Returns IDalOtherCost, separate from OtherPay above.
        /// </summary>
        public IDalOtherCost OtherCost
        {
            get {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalOtherCost();
                }
                else
                {
                     return new DalOtherCost();
                }
              }
        }
    }
}
