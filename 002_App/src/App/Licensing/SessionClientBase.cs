/*
 * Base for license clients that run TLV requests over a NativeSession. Subclasses supply the
 * native callback, the library name and the session data; this class opens a session on demand,
 * sends requests and checks the error field of each reply. The caller holds the session id and
 * passes it by ref, so it is set when a session opens and reset to 0 on release. All session work
 * runs under one lock, because every request shares the single native buffer of the base class.
 */
using App.Licensing.Core;
using VelriVia;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace App.Licensing
{
    internal abstract class SessionClientBase : NativeSession
    {
        /// <summary>
        /// Sent as both the service and the message version when SendRequest opens a session
        /// itself.
        /// </summary>
        private const uint InterfaceVersion = 0x01000001;

        private readonly object syncRoot = new object();

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected SessionClientBase()
        {
        }

        internal abstract NativeSession.NativeCallback GetInvoker();
        internal abstract string GetLibraryName();
        internal abstract byte[] GetSessionData();

        /// <summary>
        /// Opens a session only while sessionId is 0; a nonzero id is taken to mean the session is
        /// already open.
        /// </summary>
        internal void EnsureSession(ref ushort sessionId, uint serviceVersion, uint messageVersion)
        {
            lock (syncRoot)
            {
                if (sessionId == 0)
                {
                    sessionId = OpenNewSession(serviceVersion, messageVersion);
                }
            }
        }

        internal TlvReader SendRequest(ref ushort sessionId, byte[] request)
        {
            lock (syncRoot)
            {
                if (sessionId == 0)
                {
                    try
                    {
                        sessionId = OpenNewSession(InterfaceVersion, InterfaceVersion);
                    }
                    catch (Exception exc)
                    {
                        // A missing native library is rethrown as DllNotFoundException, also when
                        // it arrives as the inner exception; every other failure is wrapped in
                        // SvcSessionException.
                        if (exc is DllNotFoundException)
                        {
                            throw;
                        }

                        if (exc.InnerException is DllNotFoundException)
                        {
                            throw exc.InnerException;
                        }

                        throw new SvcSessionException(exc.Message, exc);
                    }
                }

                TlvReader reader = new TlvReader(CallSession(sessionId, request));

                // Every reply starts with a UInt16 TLV error type; values outside ProtocolError
                // throw.
                ushort errorType = reader.ReadUInt16();
                ProtocolError error;
                if (Enum.IsDefined(typeof(ProtocolError), errorType))
                {
                    error = (ProtocolError)errorType;
                }
                else
                {
                    throw new SvcSessionException(Localizer.Localize("Internal error") + string.Format(Localizer.Localize(", Error Type = {0}"), errorType) + Localizer.Localize(", please contact Welrotec support."));
                }

                // The thrown message reports the numeric error type.
                if (error != ProtocolError.Success)
                {
                    string errorText = null;
                    try
                    {
                        errorText = reader.ReadString();
                    }
                    catch
                    {
                    }

                    if (string.IsNullOrEmpty(errorText))
                    {
                        errorText = EnumDescriptions.GetDescription(error);
                    }

                    throw new SvcSessionException(string.Format(Localizer.Localize("Internal error: Error Type = {0}, please contact Welrotec support."), errorType));
                }

                // On success the reader is positioned after the error type, and the caller must
                // dispose it.
                return reader;
            }
        }

        /// <summary>
        /// Closes an open session, resets the id to 0 and disposes this object, which frees the
        /// native buffer.
        /// </summary>
        internal void ReleaseSession(ref ushort sessionId)
        {
            lock (syncRoot)
            {
                if (sessionId != 0)
                {
                    CloseSession(sessionId);
                    sessionId = 0;
                    Dispose();
                }
            }
        }

        /// <summary>
        /// The payload is TLV: service version, message version and session flags; a random 4-byte
        /// token is sent and must come back unchanged, which OpenSession checks.
        /// </summary>
        private ushort OpenNewSession(uint serviceVersion, uint messageVersion)
        {
            TlvWriter writer = new TlvWriter();

            writer.WriteUInt32(serviceVersion);
            writer.WriteUInt32(messageVersion);
            writer.WriteUInt16(SessionFlags);

            var tokenBytes = new byte[4];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(tokenBytes);
            }

            byte[] response;
            ushort sessionId = OpenSession(GetInvoker(), GetLibraryName(), 1, 1, BitConverter.ToUInt32(tokenBytes, 0), GetSessionData(), writer.ToArray(), out response);

            // A reply payload, if present, must begin with a UInt32 TLV or TlvReader throws
            // TLVException.
            if (response != null)
            {
                var reader = new TlvReader(response);
                reader.ReadUInt32();
            }

            return sessionId;
        }

        /// <summary>
        /// Requests list listId for handle and fills lists with the returned key and string pairs;
        /// lists is cleared first, so it is empty when false is returned.
        /// </summary>
        internal bool ReadStringLists(ref Dictionary<int, List<string>> lists, ref ushort sessionId, ushort listId, IntPtr handle)
        {
            lists.Clear();

            using (TlvWriter writer = new TlvWriter())
            {
                writer.WriteUInt16(listId);
                writer.WriteUInt32((uint)handle.ToInt32());

                using (TlvReader reader = SendRequest(ref sessionId, writer.ToArray()))
                {
                    bool found = reader.ReadByte() != 0;
                    if (found)
                    {
                        ushort count = reader.ReadUInt16();
                        for (ushort index = 0; index < count; index++)
                        {
                            int key = reader.ReadInt32();
                            string value = reader.ReadString();

                            // Repeated keys append to one list, e.g. pairs (1,"a") and (1,"b")
                            // give lists[1] = ["a","b"]; a zero-length string arrives as null.
                            if (lists.ContainsKey(key))
                            {
                                lists[key].Add(value);
                            }
                            else
                            {
                                lists.Add(key, new List<string>(new string[] { value }));
                            }
                        }
                    }

                    return found;
                }
            }
        }

        /// <summary>
        /// Sent in the open payload by OpenNewSession.
        /// </summary>
        private static readonly ushort SessionFlags = 4;
    }
}
