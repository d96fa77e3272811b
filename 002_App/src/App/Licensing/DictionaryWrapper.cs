/*
 * Exposes a native key/value dictionary whose entries are strings or 32-bit integers, addressed by
 * key or by index. Every public call runs a private *Internal method through the dispatcher's
 * Invoke, and that method passes the held handle and the dispatcher's error report to the store.
 * Output values come back through closure locals, so a call the store does not fill leaves each
 * local at its starting value (false, 0 or null). ToDictionary walks the indices, asks each
 * entry's type, and copies string and integer entries into a managed dictionary;
 * ToReadOnlyDictionary wraps that result.
 */
using System;
using System.Collections.Generic;
using App.Licensing.Core;
using VelriVia;

namespace App.Licensing
{
    internal sealed class DictionaryWrapper : LicenseContextBase, IDisposable
    {
        internal DictionaryWrapper(IProductContext context, DictionaryHandle handle) : base(context)
        {
            Initialize(handle);
        }

        internal DictionaryWrapper(IProductContext context) : base(context)
        {
            Initialize(null);
        }

        /// <summary>
        /// found starts false and is returned as the store leaves it; the Boolean from Invoke is
        /// not returned here.
        /// </summary>
        internal Boolean ContainsKey(String key)
        {
            Boolean found = false;

            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return ContainsKeyInternal(key, out found); }), this);

            return found;
        }

        /// <summary>
        /// Removal by key or by index returns the dispatcher's Boolean result of the store call.
        /// </summary>
        internal Boolean RemoveKey(String key)
        {
            return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return RemoveKeyInternal(key); }), this);
        }

        internal Boolean RemoveIndex(UInt32 index)
        {
            return GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return RemoveIndexInternal(index); }), this);
        }

        /// <summary>
        /// The length is queried from the store on each call; nothing is cached.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal UInt32 GetLength()
        {
            UInt32 length = 0;

            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return LengthInternal(out length); }), this);

            return length;
        }

        /// <summary>
        /// SetString and SetInt discard the dispatcher's result, so callers get no success flag.
        /// </summary>
        internal void SetString(String key, String value)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return AddStrInternal(key, value); }), this);
        }

        internal void SetInt(String key, Int32 value)
        {
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return AddIntInternal(key, value); }), this);
        }

        /// <summary>
        /// Empty key text from the store comes back as null, so callers can test key for null; the
        /// integer value is copied as it is.
        /// </summary>
        internal bool GetIntAt(uint index, out string key, out int value)
        {
            string name = null;
            int number = 0;
            var returned = GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return GetIntInternal(index, out name, out number); }), this);
            key = String.IsNullOrEmpty(name) ? null : name;
            value = number;

            return returned;
        }

        /// <summary>
        /// Both key and value map empty strings to null; the Boolean result is the dispatcher's.
        /// </summary>
        internal bool GetStringAt(uint index, out string key, out string value)
        {
            string name = null;
            string text = null;
            var returned = GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return GetStrInternal(index, out name, out text); }), this);
            key = String.IsNullOrEmpty(name) ? null : name;
            value = String.IsNullOrEmpty(text) ? null : text;

            return returned;
        }

        /// <summary>
        /// The raw uint from the store is cast to DictionaryValueTypeEnum as it is; if the store
        /// leaves it unset, the result is the enum's 0 value.
        /// </summary>
        internal DictionaryValueTypeEnum GetValueType(uint index)
        {
            uint valueType = 0;
            GetDispatcher().Invoke(new ErrorDispatcher.BoolCall(delegate { return GetValueTypeInternal(index, out valueType); }), this);
            return (DictionaryValueTypeEnum)valueType;
        }

        /// <summary>
        /// Example: with index 0 a string entry "a"="x" and index 1 an integer entry with an empty
        /// key, index 0 is read with GetStringAt and index 1 is skipped because its key comes back
        /// null, which returns {"a": "x"}. Entries of any other type are skipped.
        /// </summary>
        internal Dictionary<string, object> ToDictionary()
        {
            var container = new Dictionary<string, object>();

            if (GetLength() > 0)
            {
                // GetLength is called again at each loop test, so each pass makes another store
                // call for the length.
                for (uint i = 0; i < GetLength(); ++i)
                {
                    var valueType = GetValueType(i);
                    var key = String.Empty;
                    switch (valueType)
                    {
                        case DictionaryValueTypeEnum.ELVAVEL_DICTIONARY_STR_VALUE:
                            var strValue = String.Empty;
                            GetStringAt(i, out key, out strValue);
                            if (!String.IsNullOrEmpty(key))
                            {
                                // Dictionary.Add throws ArgumentException if two indices yield the
                                // same key. String values may be null because GetStringAt maps
                                // empty text to null.
                                container.Add(key, strValue);
                            }
                            break;
                        case DictionaryValueTypeEnum.ELVAVEL_DICTIONARY_INT_VALUE:
                            var intValue = 0;
                            GetIntAt(i, out key, out intValue);
                            if (!String.IsNullOrEmpty(key))
                            {
                                container.Add(key, intValue);
                            }
                            break;

                        default:
                            break;
                    }
                }
            }

            return container;
        }

        internal ReadOnlyDictionary ToReadOnlyDictionary() => new ReadOnlyDictionary(ToDictionary());

        protected override void DisposeCore(bool disposing)
        {
            base.DisposeCore(disposing);
        }

        /// <summary>
        /// A supplied handle must be valid, or an InvalidParameterException is thrown; with null, a
        /// new owning DictionaryHandle is created for this context.
        /// </summary>
        private void Initialize(DictionaryHandle handle)
        {
            if (handle != null)
            {
                if (handle.IsInvalid)
                {
                    throw new InvalidParameterException(Localizer.Localize("Unexpected invalid handle passed to DictionaryInternal.Initialize"));
                }

                SetHandle(handle);
            }
            else
            {
                SetHandle(new DictionaryHandle(base.GetContext()));
            }
        }

        /// <summary>
        /// Each *Internal helper casts the held handle and the error report to IntPtr for the store
        /// call and returns the store's Boolean to Invoke.
        /// </summary>
        private Boolean ContainsKeyInternal(String key, out Boolean found)
        {
            return GetStore().DictionaryContainsKey((IntPtr)GetHandle(), key, out found, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private Boolean RemoveKeyInternal(String key)
        {
            return GetStore().DictionaryRemoveKey((IntPtr)GetHandle(), key, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private Boolean RemoveIndexInternal(UInt32 index)
        {
            return GetStore().DictionaryRemoveIndex((IntPtr)GetHandle(), index, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private Boolean AddStrInternal(String key, String value)
        {
            return GetStore().DictionaryAddString((IntPtr)GetHandle(), key, value, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private Boolean AddIntInternal(String key, Int32 value)
        {
            return GetStore().DictionaryAddInt((IntPtr)GetHandle(), key, value, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private Boolean LengthInternal(out UInt32 length)
        {
            return GetStore().DictionaryLength((IntPtr)GetHandle(), out length, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private Boolean GetIntInternal(uint index, out string key, out int value)
        {
            return GetStore().DictionaryGetInt((IntPtr)GetHandle(), index, out key, out value, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private Boolean GetStrInternal(uint index, out string key, out string value)
        {
            return GetStore().DictionaryGetString((IntPtr)GetHandle(), index, out key, out value, (IntPtr)GetDispatcher().GetErrorReport());
        }

        private Boolean GetValueTypeInternal(uint index, out uint valueType)
        {
            return GetStore().DictionaryGetValueType((IntPtr)GetHandle(), index, out valueType, (IntPtr)GetDispatcher().GetErrorReport());
        }
    }
}
