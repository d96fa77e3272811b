/*
 * Exposes the machine type and virtual machine details over a MachineHandle created at
 * construction. The type arrives from the native store as a uint that is cast to MachineTypeEnum.
 * Details are read only when that type is virtual: the returned native pointer is wrapped in a
 * DictionaryHandle and copied through a DictionaryWrapper into a ReadOnlyDictionary.
 */
using System;
using VelriVia;
using App.Licensing.Core;

namespace App.Licensing.Storage
{
    internal sealed class MachineInfo : LicenseContextBase
    {
        #region Construction & Destruction

        public MachineInfo(IProductContext licensingAdapter)
                                : base(licensingAdapter)
        {
            this.Initialize();
        }

        private void Initialize()
        {
            SetHandle(new MachineHandle(base.GetContext()));
        }

        protected override void DisposeCore(bool disposing)
        {
            base.DisposeCore(disposing);
        }

        #endregion

        #region Public Methods

        public MachineTypeEnum GetMachineType()
        {
            return (MachineTypeEnum)GetDispatcher().Invoke(new ErrorDispatcher.UIntCall(QueryMachineType), this);
        }

        /// <summary>
        /// A non-virtual machine gets a new ReadOnlyDictionary built from null, never a null
        /// reference, so callers need no null check.
        /// </summary>
        public ReadOnlyDictionary GetVirtualMachineDetails()
        {
            if (GetMachineType() == MachineTypeEnum.ELVAVEL_MACHINE_TYPE_VIRTUAL)
            {
                return ReadVirtualMachineDetails();
            }

            return new ReadOnlyDictionary(null);
        }

        #endregion

        #region Private Methods

        private ReadOnlyDictionary ReadVirtualMachineDetails()
        {
            IntPtr detailsHandle = GetDispatcher().Invoke(new ErrorDispatcher.IntPtrCall(QueryDetailsHandle), this);
            DictionaryHandle dictionaryHandle = new DictionaryHandle(base.GetContext(), detailsHandle);

            // An invalid details handle yields the same null-built dictionary as a non-virtual
            // machine.
            if (dictionaryHandle.IsInvalid)
            {
                return new ReadOnlyDictionary(null);
            }

            // The ReadOnlyDictionary is produced before the wrapper is disposed at the end of the
            // using block.
            using (DictionaryWrapper wrapper = new DictionaryWrapper(base.GetContext(), dictionaryHandle))
            {
                return wrapper.ToReadOnlyDictionary();
            }
        }

        private uint QueryMachineType()
        {
            return GetStore().GetMachineType((IntPtr)GetHandle());
        }

        private IntPtr QueryDetailsHandle()
        {
            return GetStore().GetMachineDetails((IntPtr)GetHandle());
        }

        #endregion
    }
}
