/*
 * Creates a native status list through a StatusListHandle at construction and reads it back as
 * managed status objects. GetSize asks the store for the entry count, and GetStatuses reads each
 * index in turn. GetStatuses builds a new list on every call; nothing is cached.
 */
using System;
using System.Collections.Generic;
using App.Licensing.Core;
using App.Licensing.Responses;
using VelriVia;

namespace App.Licensing
{
    internal sealed class StatusListWrapperHandleOwner : LicenseContextBase
    {
        public StatusListWrapperHandleOwner(IProductContext context) : base(context)
        {
            Initialize();
        }

        private void Initialize()
        {
            SetHandle(new StatusListHandle(GetContext()));
        }

        protected override void DisposeCore(bool disposing)
        {
            base.DisposeCore(disposing);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal UInt32 GetSize()
        {
            UInt32 size = 0;

            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return SizeInternal(out size); }), this);

            return size;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal List<IResponseStatus> GetStatuses()
        {
            var statuses = new List<IResponseStatus>();

            var statusCount = GetSize();

            if (statusCount > 0)
            {
                for (UInt32 statusIndex = 0; statusIndex < statusCount; statusIndex++)
                {
                    // Unlike LicenseResponse.Status, empty details are passed on unchanged rather
                    // than turned into null. Example: a size of 0 skips the loop and returns an
                    // empty list.
                    GetStore().GetStatusListItem((IntPtr)GetHandle(), statusIndex, out Int32 statusCode, out String statusDetails, out Int32 statusType, (IntPtr)GetDispatcher().GetErrorReport());

                    statuses.Add(new ResponseStatus(statusDetails, (MessageStatusCode)statusCode, (MessageStatusType)statusType));
                }
            }

            return statuses;
        }

        private Boolean SizeInternal(out UInt32 size)
        {
            return GetStore().GetStatusListSize((IntPtr)GetHandle(), out size, (IntPtr)GetDispatcher().GetErrorReport());
        }
    }
}
