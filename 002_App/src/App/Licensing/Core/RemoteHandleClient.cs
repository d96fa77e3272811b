/*
 * Turns typed method calls into numbered requests for the service behind transport, and turns each
 * reply back into C# values. Every method fills a fresh TlvWriter with a UInt16 opcode and then
 * its arguments, passes the bytes and the shared channelId to transport.SendRequest, and reads the
 * reply fields in the order that opcode defines. IntPtr arguments travel as UInt32 values, bools
 * as single bytes, and strings and byte arrays through WriteString and WriteBytes. Many replies
 * begin with a status byte, and that byte decides whether any later field is read. The methods in
 * the store-names region add further entry points that forward to the numbered methods unchanged.
 */
using System;

using LicenseSources;

namespace App.Licensing.Core
{
	/// <summary>
	/// Base for the client calls. Each method builds one request: a UInt16 opcode first, then its
	/// arguments in a fixed order. It sends the request through transport.SendRequest and reads the reply
	/// fields in a fixed order. Writing fields in a different order or with a different width
	/// changes the bytes sent, so each method's write sequence is part of the contract.
	/// </summary>
	internal abstract class RemoteHandleClient
	{
		/// <summary>
		/// Starts at 0 and is passed by reference to every SendRequest call, so whatever SendRequest leaves in it
		/// carries over into the next request made on this instance. All methods on one instance
		/// share this single field.
		/// </summary>
		protected ushort channelId = 0;

		/// <summary>
		/// Opcode 1 takes one UInt32 argument and no context. The reply is a status byte and then,
		/// only when that byte is nonzero, a UInt32 that becomes result. On a zero status the
		/// method returns false and result stays IntPtr.Zero, so a caller never gets a half-read
		/// handle.
		/// </summary>
		internal bool CreateError( out IntPtr result, uint value )
		{
			// An out parameter must be assigned on every normal return, so it is set before the
			// request. This is the value the caller sees when the status byte is zero.
			result = IntPtr.Zero;
			// The writer lives only for this call. ToArray copies its bytes out before SendRequest
			// runs, and the using block disposes the writer after the reply has been handled.
			using ( var request = new TlvWriter() )
			{
				// The opcode is always the first field written. Changing this number changes which
				// operation the bytes ask for, not just a label, and the arguments after it must
				// then match that operation's layout.
				request.WriteUInt16( 1 );
				request.WriteUInt32( value );
				// The reply is a disposable reader. Everything this method returns is copied out
				// of it before the inner using block ends, so no reader escapes the call.
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					// Convert.ToBoolean(byte) is true for any nonzero byte. A status of 1 or 2
					// counts as success and only 0 counts as failure.
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						// ReadUInt32 widens to long for the IntPtr constructor, so the value is
						// zero-extended. A reply of 0x80000000 becomes 2147483648 on a 64-bit
						// process, and on a 32-bit process the IntPtr(long) constructor throws
						// OverflowException for any value above Int32.MaxValue.
						result = new IntPtr( response.ReadUInt32() );
					}
					// The status flag is returned whether or not a handle followed it. Callers
					// decide from this bool, not from result, whether the call worked.
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 2 sends the caller's current handle. On a nonzero status it overwrites the
		/// caller's variable with the UInt32 the reply carries. On a zero status the variable is
		/// left exactly as it was passed in.
		/// </summary>
		internal bool ReleaseError( ref IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 2 );
				// IntPtr.ToInt32 throws OverflowException on a 64-bit process when the value does
				// not fit in 32 bits, so handles passed here must fit in an Int32. The cast to
				// uint is unchecked by default, so a handle of -1 is sent as 0xFFFFFFFF.
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						// This assignment reaches the caller through ref, so it happens only after
						// the status byte has been read and found nonzero.
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 3 sends a lone handle, and the first reply field is the Int32 result itself. No
		/// status byte is read here, so the value is returned exactly as it arrives.
		/// </summary>
		internal int GetErrorCode( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 3 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					// ReadInt32 keeps the sign, so a negative reply reaches the caller unchanged.
					// No range check is made here.
					return response.ReadInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 4 uses the same request layout as opcode 3, a single UInt32 handle after the
		/// opcode. Only the opcode number differs, and the reply is again one bare Int32.
		/// </summary>
		internal int GetErrorCategory( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 4 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 5 takes one handle and reads one Int32 straight from the reply. There is no
		/// status byte to check first.
		/// </summary>
		internal int GetErrorSubCode( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 5 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 6 returns the Int32 from the reply as read. The method does not check it as a
		/// count, so zero or a negative value passes through unchanged.
		/// </summary>
		internal int GetErrorParameterCount( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 6 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 7 returns the reply's first field through ReadBytes. There is no status byte in
		/// front of it, so the array is the whole result.
		/// </summary>
		internal byte[] GetOp7Bytes( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 7 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadBytes();
				}
			}
		}

		/// <summary>
		/// Opcode 8 reads a single UInt32 reply. Unlike the handle getters, it returns the raw uint
		/// without wrapping it in an IntPtr.
		/// </summary>
		internal uint GetOp8UInt( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 8 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 9 replies with a UInt16, so the returned value lies between 0 and 65535. Reading
		/// it with any other width would shift every field that might follow.
		/// </summary>
		internal ushort GetErrorDetailsMaxLength( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 9 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt16();
				}
			}
		}

		/// <summary>
		/// Opcode 10 has the same shape as opcode 9: one handle in and one UInt16 out, with no
		/// status byte.
		/// </summary>
		internal ushort GetErrorParameterMaxLength( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 10 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt16();
				}
			}
		}

		/// <summary>
		/// Opcode 11 returns the reply's first field as a string via ReadString. No status check
		/// comes before it.
		/// </summary>
		internal string GetErrorSubDetails( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 11 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 12 writes the byte array first and the context handle after it; no other handle
		/// is sent. On a nonzero status, result takes the returned UInt32 as a handle. Otherwise it
		/// stays IntPtr.Zero.
		/// </summary>
		internal bool TryOp12Bytes( out IntPtr result, byte[] data, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 12 );
				// data is handed to WriteBytes as given. No null or length check happens in this
				// method.
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 13 sends handle and then context. It replaces handle with the reply's UInt32 only
		/// when the status byte is nonzero. ReleaseDictionary forwards here, so both names produce
		/// identical request bytes.
		/// </summary>
		internal bool TryOp13Handle( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 13 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 14 takes one handle and returns the reply's first field as a string. No success
		/// flag is read.
		/// </summary>
		internal string GetOp14String( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 14 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 15 returns a bare UInt32 for the given handle.
		/// </summary>
		internal uint GetOp15UInt( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 15 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 16 sends only the context value after the opcode. A new handle comes back only
		/// after a nonzero status byte, and on a zero status result remains IntPtr.Zero.
		/// </summary>
		internal bool CreateSession( out IntPtr result, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 16 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 17 writes the handle first and the context second. Like the other methods that
		/// take a ref handle, it rewrites the caller's variable from the reply only on success.
		/// </summary>
		internal bool ReleaseSession( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 17 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 18 sends three UInt32 fields in the order handle, handle2, context. The reply is
		/// only the status byte, returned as a bool. Swapping the two handles would still produce
		/// well-formed bytes, so argument order is not caught here.
		/// </summary>
		internal bool ApplyHostServices( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 18 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 19 returns a handle without a status byte. The first reply field is a UInt32
		/// wrapped straight into an IntPtr, so a zero handle is the only signal the reply can give.
		/// </summary>
		internal IntPtr GetOp19Handle( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 19 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 20 returns one string for the handle. It reads the same way as the other string
		/// getters that take a single handle.
		/// </summary>
		internal string GetHostName( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 20 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 21 uses the same one-handle request and returns a string reply.
		/// </summary>
		internal string GetHostType( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 21 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 22 returns the reply's string for the handle as read. A null or empty result
		/// depends only on what ReadString yields.
		/// </summary>
		internal string GetLicenseName( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 22 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 23 returns a handle-typed value read as a UInt32, with no status byte in front.
		/// </summary>
		internal IntPtr GetTemplateFeatures( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 23 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 24 takes one handle and returns a string.
		/// </summary>
		internal string GetLicenseVersion( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 24 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 25 takes one handle and returns a string.
		/// </summary>
		internal string GetLicenseVendorString( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 25 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 26 sends handle then context. The caller's handle variable is rewritten from the
		/// reply only when the status byte is nonzero.
		/// </summary>
		internal bool ReleaseList( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 26 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 27: result appears in the signature before context but is not part of the
		/// request; only handle and context are written. The UInt32 after a nonzero status becomes
		/// result, and on failure result stays 0.
		/// </summary>
		internal bool GetListCount( IntPtr handle, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 27 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 28 writes handle, value and context in that order, skipping the out parameter
		/// that sits between them in the signature. On a zero status, result stays IntPtr.Zero and
		/// no handle is read.
		/// </summary>
		internal bool GetListElement( IntPtr handle, out IntPtr result, uint value, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 28 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 29 sends only context and returns a new handle after a nonzero status byte.
		/// </summary>
		internal bool CreateLicenseSourceCollection( out IntPtr result, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 29 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 30 sends handle and context. On success the caller's handle becomes the reply's
		/// UInt32; on failure it is left untouched.
		/// </summary>
		internal bool ReleaseLicenseSourceCollection( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 30 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 31 writes handle, handle2, text, text2 and context, skipping the out result. How
		/// each string is encoded on the wire is up to TlvWriter.WriteString. Only a nonzero status
		/// lets result pick up the returned handle.
		/// </summary>
		internal bool TryOp31Handle( IntPtr handle, out IntPtr result, IntPtr handle2, string text, string text2, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 31 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteString( text );
				request.WriteString( text2 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 32 writes two handles, two strings, a signed Int32, two more strings and context,
		/// in exactly that order. Moving number by one position would make the receiver read part
		/// of a string as an integer. The reply is a status byte and, on success, the new handle.
		/// </summary>
		internal bool AcquireLicense( IntPtr handle, out IntPtr result, IntPtr handle2, string text, string text2, int number, string text3, string text4, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 32 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteString( text );
				request.WriteString( text2 );
				// WriteInt32 keeps the sign, so a negative number is sent as its two's-complement
				// Int32 rather than being widened.
				request.WriteInt32( number );
				request.WriteString( text3 );
				request.WriteString( text4 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 33 sends handle, the current target and context. Only target can change: it is
		/// rewritten from the reply's UInt32 on a nonzero status. handle is passed by value and
		/// never changes.
		/// </summary>
		internal bool ReturnMultiSeatLicense( IntPtr handle, ref IntPtr target, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 33 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)target.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						target = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 34 uses the same layout as opcode 33: handle, target and context go out, and
		/// target is replaced only on success.
		/// </summary>
		internal bool ReturnLicense( IntPtr handle, ref IntPtr target, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 34 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)target.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						target = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 35 sends handle, the string and context. The status byte is the whole result.
		/// </summary>
		internal bool SetHostName( IntPtr handle, string text, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 35 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 36 uses the same layout as opcode 35: handle, string, context in, one status byte
		/// out.
		/// </summary>
		internal bool SetHostType( IntPtr handle, string text, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 36 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 38 writes three handles and then context. On success, result receives the byte
		/// array that follows the status byte. On failure it stays null, not an empty array, so
		/// callers must test for null.
		/// </summary>
		internal bool GenerateInformationMessage( IntPtr handle, IntPtr handle2, IntPtr handle3, out byte[] result, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 38 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)handle3.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 39 writes four handles and then context, and returns only the status byte as a
		/// bool.
		/// </summary>
		internal bool ProcessCapabilityResponse( IntPtr handle, IntPtr handle2, IntPtr handle3, IntPtr handle4, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 39 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)handle3.ToInt32() );
				request.WriteUInt32( (uint)handle4.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 40 writes two handles, then value and value2 as UInt32 fields, then context.
		/// Putting value2 before value would swap them on the wire without any error here.
		/// </summary>
		internal bool CreateTimeMonitor( IntPtr handle, IntPtr handle2, uint value, uint value2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 40 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( value2 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 41 sends handle and context and returns the status byte as a bool.
		/// </summary>
		internal bool FreeTimeMonitor( IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 41 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 42: a successful reply holds two bytes, the status and then the flag, both read
		/// through Convert.ToBoolean. On a zero status the second byte is never read and result
		/// stays false. A false result therefore does not by itself mean the call succeeded.
		/// </summary>
		internal bool QueryTimeMonitor( IntPtr handle, out bool result, IntPtr context )
		{
			result = false;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 42 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = Convert.ToBoolean( response.ReadByte() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 44 takes three handles. The overload with four handles sends opcode 283 instead,
		/// and the compiler chooses between them by argument count. In both, result is set only
		/// when the status byte is nonzero.
		/// </summary>
		internal bool GenerateCapabilityRequest( IntPtr handle, IntPtr handle2, IntPtr handle3, out byte[] result, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 44 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)handle3.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 45 sends handle, handle2, data and context. On success the reply holds the status
		/// byte, a bool byte and a UInt32, in that order. A reply of 1, 0, 7 yields true with
		/// result false and result2 7; a reply starting with 0 leaves false and 0.
		/// </summary>
		internal bool TryOp45( IntPtr handle, IntPtr handle2, byte[] data, out bool result, out uint result2, IntPtr context )
		{
			result = false;
			result2 = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 45 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = Convert.ToBoolean( response.ReadByte() );
					}
					// Both reads depend on the same status byte but sit in separate blocks. Their
					// order must match the reply: the bool byte before the UInt32.
					if ( success )
					{
						result2 = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 46 writes the byte array between handle2 and handle3, followed by context. The
		/// reply is only the status byte.
		/// </summary>
		internal bool CheckOp46( IntPtr handle, IntPtr handle2, byte[] data, IntPtr handle3, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 46 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)handle3.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 47 sends two handles and context, and returns the status byte as a bool.
		/// </summary>
		internal bool AddLicenseSource( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 47 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 48 uses the same three-handle layout as opcode 47 under its own opcode.
		/// </summary>
		internal bool DeleteShortCode( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 48 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 49 sends handle and context, and returns the status byte.
		/// </summary>
		internal bool DeletePrivateData( IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 49 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 50 sends handle and context. A nonzero status lets result take the returned
		/// handle; otherwise result stays IntPtr.Zero.
		/// </summary>
		internal bool GetLicenseSourceFeatures( IntPtr handle, out IntPtr result, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 50 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 51 writes handle, handle2, text, text2 and context. On success, result is a
		/// signed Int32 read after the status byte; on failure it stays 0.
		/// </summary>
		internal bool GetFeatureVendorId( IntPtr handle, IntPtr handle2, string text, string text2, out int result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 51 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteString( text );
				request.WriteString( text2 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 52 returns a UInt32 after the status byte, so result can never be negative.
		/// Compare opcode 53, whose otherwise identical reply is read as a signed Int32.
		/// </summary>
		internal bool GetSecondsSinceServerUpdate( IntPtr handle, IntPtr handle2, IntPtr handle3, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 52 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)handle3.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 53 sends the same three handles and context as opcode 52. Its value is read with
		/// ReadInt32, so a reply of 0xFFFFFFFF becomes -1 here but 4294967295 under opcode 52.
		/// </summary>
		internal bool GetSecondsToServerUpdate( IntPtr handle, IntPtr handle2, IntPtr handle3, out int result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 53 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)handle3.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 54 takes one handle and returns a string, with no success flag.
		/// </summary>
		internal string GetLicenseIssuer( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 54 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 55 takes one handle and returns a string, with no success flag.
		/// </summary>
		internal string GetLicenseNotice( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 55 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 56 sends two handles and context. On success the bytes after the status byte
		/// become result; on failure result stays null.
		/// </summary>
		internal bool GetHostUuid( IntPtr handle, IntPtr handle2, out byte[] result, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 56 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 57: result is first in the signature, but the request starts with handle, then
		/// data, then context. A nonzero status makes result the returned handle.
		/// </summary>
		internal bool LoadTemplate( out IntPtr result, IntPtr handle, byte[] data, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 57 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 58 has the same request layout as opcode 57, differing only in the opcode number.
		/// </summary>
		internal bool CreateResponse( out IntPtr result, IntPtr handle, byte[] data, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 58 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 59 sends handle and context and returns a handle after a nonzero status.
		/// </summary>
		internal bool CreatePrivateDataStore( out IntPtr result, IntPtr handle, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 59 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 60 rewrites the caller's handle from the reply only on success. A failed call
		/// leaves the old value in place.
		/// </summary>
		internal bool ReleaseLicenseSource( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 60 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 61 sends handle and context. result holds the returned handle only when the
		/// status byte is nonzero.
		/// </summary>
		internal bool GetLicenseSourceHostId( IntPtr handle, out IntPtr result, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 61 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 62 sends handle and context. On success result becomes the reply's UInt32 as an
		/// IntPtr.
		/// </summary>
		internal bool LoadShortCodeSource( out IntPtr result, IntPtr handle, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 62 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 63 returns a bare UInt32 for the handle.
		/// </summary>
		internal uint GetTemplateMachineType( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 63 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 64 returns a uint count after a nonzero status byte. On failure result stays 0,
		/// which is indistinguishable from an empty result unless the bool is checked.
		/// </summary>
		internal bool DictionaryLength( IntPtr handle, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 64 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 65: on success result is the string after the status byte. On failure it stays
		/// null rather than empty.
		/// </summary>
		internal bool GetLicenseSourceName( IntPtr handle, out string result, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 65 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadString();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 66: a successful reply carries two strings after the status byte. The first
		/// becomes result and the second result2, so reading them in the other order would swap
		/// them.
		/// </summary>
		internal bool GetLicenseSourceServerUris( IntPtr handle, out string result, out string result2, IntPtr context )
		{
			result = null;
			result2 = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 66 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadString();
					}
					if ( success )
					{
						result2 = response.ReadString();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 67 returns a byte array after a nonzero status; otherwise result stays null.
		/// </summary>
		internal bool GetLicenseSourceRawData( IntPtr handle, out byte[] result, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 67 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 68 returns a UInt32 after a nonzero status; otherwise result stays 0.
		/// </summary>
		internal bool GetLicenseUndoIntervalRemaining( IntPtr handle, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 68 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 69 writes handle, value, context and returns a handle after a nonzero status. The
		/// same layout is used by opcodes 81 and 233.
		/// </summary>
		internal bool TryOp69Handle( IntPtr handle, out IntPtr result, uint value, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 69 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 70 returns one string for the handle with no status byte.
		/// </summary>
		internal string GetLicenseSerialNumber( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 70 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 71 returns one string for the handle with no status byte.
		/// </summary>
		internal string GetLicenseRequestorId( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 71 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 72 returns one string for the handle with no status byte.
		/// </summary>
		internal string GetLicenseAcquisitionId( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 72 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 73 returns a handle straight from the reply. The ad alias in the store-names
		/// region forwards here.
		/// </summary>
		internal IntPtr GetOp73Handle( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 73 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 74 returns a signed Int32, unlike opcode 100, which reads its value as a UInt32.
		/// </summary>
		internal int GetTemplateId( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 74 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 75 mixes widths: a UInt32 handle, a UInt16 code, an Int32 number and a UInt16
		/// code2. The method returns nothing, so the caller has no way to see whether the service
		/// accepted the request.
		/// </summary>
		internal void RunOp75( IntPtr handle, ushort code, int number, ushort code2 )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 75 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt16( code );
				request.WriteInt32( number );
				request.WriteUInt16( code2 );
				// The reply is requested and disposed without being read. The call still passes
				// channelId by reference, just as the reading methods do.
				using ( this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return;
				}
			}
		}

		/// <summary>
		/// Opcode 76 writes its two Int32 values before its two UInt16 values, the reverse grouping
		/// of opcode 75. Mixing up the two methods would send the same arguments in different
		/// widths.
		/// </summary>
		internal void RunOp76( IntPtr handle, int number, int number2, ushort code, ushort code2 )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 76 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteInt32( number );
				request.WriteInt32( number2 );
				request.WriteUInt16( code );
				request.WriteUInt16( code2 );
				using ( this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return;
				}
			}
		}

		/// <summary>
		/// Opcode 77 uses the same layout as opcode 75 and appends the byte array after code2. No
		/// reply field is read.
		/// </summary>
		internal void RunOp77( IntPtr handle, ushort code, int number, ushort code2, byte[] data )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 77 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt16( code );
				request.WriteInt32( number );
				request.WriteUInt16( code2 );
				request.WriteBytes( data );
				using ( this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return;
				}
			}
		}

		/// <summary>
		/// Opcode 78 uses the same layout as opcode 76 and appends the byte array at the end. No
		/// reply field is read.
		/// </summary>
		internal void RunOp78( IntPtr handle, int number, int number2, ushort code, ushort code2, byte[] data )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 78 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteInt32( number );
				request.WriteInt32( number2 );
				request.WriteUInt16( code );
				request.WriteUInt16( code2 );
				request.WriteBytes( data );
				using ( this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return;
				}
			}
		}

		/// <summary>
		/// Opcode 79 sends handle and context. On success the caller's handle becomes the value the
		/// reply returns.
		/// </summary>
		internal bool ReleaseFeatureOptions( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 79 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 80 returns a uint after a nonzero status; on failure result stays 0.
		/// </summary>
		internal bool GetPrivateDataMaxItemSize( IntPtr handle, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 80 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 81 writes handle, value, context and returns a handle after a nonzero status.
		/// </summary>
		internal bool TryOp81Handle( IntPtr handle, out IntPtr result, uint value, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 81 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 82 returns a signed Int32 after a nonzero status, and result stays 0 otherwise.
		/// </summary>
		internal bool TryOp82Int( IntPtr handle, out int result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 82 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 83 has the same shape as opcode 82 under its own opcode.
		/// </summary>
		internal bool TryOp83Int( IntPtr handle, out int result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 83 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcodes 84 to 89 share one shape: a single handle in and a single string out, with no
		/// status byte. Only the opcode number selects which string comes back.
		/// </summary>
		internal string GetOp84String( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 84 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 85 takes one handle and returns a string.
		/// </summary>
		internal string GetOp85String( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 85 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 86 takes one handle and returns a string.
		/// </summary>
		internal string GetOp86String( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 86 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 87 takes one handle and returns a string.
		/// </summary>
		internal string GetOp87String( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 87 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 88 takes one handle and returns a string.
		/// </summary>
		internal string GetOp88String( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 88 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 89 takes one handle and returns a string.
		/// </summary>
		internal string GetOp89String( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 89 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 90 returns a handle read as a UInt32, with no status byte.
		/// </summary>
		internal IntPtr GetTemplateAttributes( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 90 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 91 returns a signed Int32 as read. No check is made that it is non-negative.
		/// </summary>
		internal int GetLicenseCount( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 91 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 92 returns a handle-typed value directly from the reply.
		/// </summary>
		internal IntPtr GetMachineDetails( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 92 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 93 returns a handle-typed value directly from the reply.
		/// </summary>
		internal IntPtr GetLicenseSourceAttributes( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 93 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 94 sends handle and context. On success the caller's handle is replaced by the
		/// value the reply carries.
		/// </summary>
		internal bool ReleaseRightsIdOptions( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 94 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 95 sends handle, data and context. The same layout is used by opcode 201 under a
		/// different number.
		/// </summary>
		internal bool AcquireBufferSource( out IntPtr result, IntPtr handle, byte[] data, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 95 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 96: a successful reply holds an Int32, a string and another Int32 after the
		/// status byte, read into result, result2 and result3 in that order. On failure they stay
		/// 0, null and 0. Opcode 260 reads the same reply layout.
		/// </summary>
		internal bool GetStatusListItem( IntPtr handle, uint value, out int result, out string result2, out int result3, IntPtr context )
		{
			result = 0;
			result2 = null;
			result3 = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 96 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadInt32();
					}
					if ( success )
					{
						result2 = response.ReadString();
					}
					if ( success )
					{
						result3 = response.ReadInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 97 returns a handle-typed value with no status byte.
		/// </summary>
		internal IntPtr GetLicenseIssued( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 97 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 98 returns a uint after a nonzero status; on failure result stays 0.
		/// </summary>
		internal bool GetPrivateDataMaxItemCount( IntPtr handle, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 98 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 99 returns a handle straight from the reply. The M alias in the store-names
		/// region forwards here.
		/// </summary>
		internal IntPtr GetOp99Handle( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 99 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 100 returns a bare UInt32 for the handle.
		/// </summary>
		internal uint GetResponseTemplateId( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 100 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 101 returns a bare UInt32 for the handle.
		/// </summary>
		internal uint GetMachineType( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 101 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 102 returns one string for the handle.
		/// </summary>
		internal string GetCorrelationId( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 102 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 103 has the same reply layout as opcode 66: two strings after a nonzero status,
		/// assigned in order to result and result2.
		/// </summary>
		internal bool GetServerUris( IntPtr handle, out string result, out string result2, IntPtr context )
		{
			result = null;
			result2 = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 103 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadString();
					}
					if ( success )
					{
						result2 = response.ReadString();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 104 returns a byte array after a nonzero status, and result stays null otherwise.
		/// </summary>
		internal bool GetUuid( IntPtr handle, out byte[] result, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 104 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 105 writes the flag as a single byte, 1 for true and 0 for false, after the
		/// handle. Nothing is read from the reply.
		/// </summary>
		internal void RunOp105( IntPtr handle, bool flag )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 105 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteByte( (byte)( flag ? 1 : 0 ) );
				using ( this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return;
				}
			}
		}

		/// <summary>
		/// Opcode 106 sends two handles and context and returns the status byte. DeleteTrials
		/// forwards here.
		/// </summary>
		internal bool CheckOp106( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 106 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 107 sends only context and returns a handle after a nonzero status.
		/// CreateDictionary forwards here.
		/// </summary>
		internal bool TryOp107Handle( out IntPtr result, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 107 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 108 replaces the caller's handle from the reply on success. FreeActivationRequest
		/// forwards here.
		/// </summary>
		internal bool TryOp108Handle( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 108 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 109 writes handle, text, a signed Int32 and context. DictionaryAddInt forwards
		/// here, and opcodes 121 and 126 use the same layout.
		/// </summary>
		internal bool CheckOp109( IntPtr handle, string text, int number, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 109 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteInt32( number );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 110 sends two handles and context and returns the status byte. StoreServerRecord
		/// forwards here.
		/// </summary>
		internal bool CheckOp110( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 110 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 111 writes a handle and a UInt32, with no context. The reply is disposed unread.
		/// </summary>
		internal void RunOp111( IntPtr handle, uint value )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 111 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				using ( this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return;
				}
			}
		}

		/// <summary>
		/// Opcode 112 sends two handles and context. ApplyHostLicenseSources forwards here.
		/// </summary>
		internal bool CheckOp112( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 112 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 113 writes handle, two strings, a signed Int32 and context. The reply is only the
		/// status byte.
		/// </summary>
		internal bool CheckOp113( IntPtr handle, string text, string text2, int number, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 113 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteString( text2 );
				request.WriteInt32( number );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 114 writes handle, value and context. DictionaryRemoveIndex forwards here.
		/// </summary>
		internal bool CheckOp114( IntPtr handle, uint value, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 114 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 115 uses the same layout as opcode 114. DeletePrivateDataItem forwards here.
		/// </summary>
		internal bool CheckOp115( IntPtr handle, uint value, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 115 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 116: on success the reply holds a string and then an Int32, read into result and
		/// result2 in that order. On failure they stay null and 0.
		/// </summary>
		internal bool DictionaryGetInt( IntPtr handle, uint value, out string result, out int result2, IntPtr context )
		{
			result = null;
			result2 = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 116 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadString();
					}
					if ( success )
					{
						result2 = response.ReadInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 117: on success two strings follow the status byte, the first going to result and
		/// the second to result2.
		/// </summary>
		internal bool DictionaryGetString( IntPtr handle, uint value, out string result, out string result2, IntPtr context )
		{
			result = null;
			result2 = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 117 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadString();
					}
					if ( success )
					{
						result2 = response.ReadString();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 118 returns a uint after a nonzero status, read from the reply for the given
		/// value.
		/// </summary>
		internal bool DictionaryGetValueType( IntPtr handle, uint value, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 118 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 119 returns a uint after a nonzero status; on failure result stays 0.
		/// </summary>
		internal bool GetStatusListSize( IntPtr handle, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 119 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 120 sends only context and returns a new handle on success.
		/// </summary>
		internal bool CreateStatusList( out IntPtr result, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 120 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 121 shares the handle, string, Int32, context layout of opcode 109.
		/// </summary>
		internal bool CheckOp121( IntPtr handle, string text, int number, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 121 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteInt32( number );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 122 writes handle, text, text2 and context. The two strings are sent in parameter
		/// order.
		/// </summary>
		internal bool DictionaryAddString( IntPtr handle, string text, string text2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 122 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteString( text2 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 123 rewrites the caller's handle from the reply only on success.
		/// </summary>
		internal bool ReleaseStatusList( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 123 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 124 writes handle, text and context. A nonzero status is followed by the Int32
		/// that becomes result.
		/// </summary>
		internal bool TryOp124Int( IntPtr handle, string text, out int result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 124 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 125: on success result is the string after the status byte; otherwise it stays
		/// null.
		/// </summary>
		internal bool TryOp125String( IntPtr handle, string text, out string result, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 125 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadString();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 126 uses the handle, string, Int32, context layout shared with opcodes 109 and
		/// 121.
		/// </summary>
		internal bool CheckOp126( IntPtr handle, string text, int number, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 126 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteInt32( number );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 127 writes handle, two strings and context, and returns the status byte.
		/// </summary>
		internal bool CheckOp127( IntPtr handle, string text, string text2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 127 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteString( text2 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 128 writes handle, text and context. On success a UInt32 becomes result.
		/// </summary>
		internal bool TryOp128UInt( IntPtr handle, string text, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 128 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 129 writes handle, value and context, and returns the status byte.
		/// </summary>
		internal bool CheckOp129( IntPtr handle, uint value, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 129 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 130 writes handle, text and context, and returns the status byte.
		/// </summary>
		internal bool DictionaryRemoveKey( IntPtr handle, string text, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 130 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 131: the second reply byte is read only after a nonzero status. A failed call and
		/// a true call that answered no both leave result false, so the returned bool must be
		/// checked first.
		/// </summary>
		internal bool DictionaryContainsKey( IntPtr handle, string text, out bool result, IntPtr context )
		{
			result = false;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 131 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = Convert.ToBoolean( response.ReadByte() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 132 sends handle and context and returns a handle on success.
		/// </summary>
		internal bool AcquireShortCodeSource( out IntPtr result, IntPtr handle, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 132 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 133 returns the first reply byte as a bool. There is no separate status byte, so
		/// the byte is the answer itself.
		/// </summary>
		internal bool IsFeatureEnabled( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 133 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 134 returns a bare UInt32 for the handle.
		/// </summary>
		internal uint GetLicenseSourceType( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 134 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 135 returns a bare UInt32 for the handle.
		/// </summary>
		internal uint GetLicenseUndoInterval( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 135 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcodes 136 to 142 share one shape: one handle in, one UInt32 out, no status byte.
		/// </summary>
		internal uint GetOp136UInt( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 136 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 137 takes one handle and returns a UInt32.
		/// </summary>
		internal uint GetOp137UInt( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 137 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 138 takes one handle and returns a UInt32.
		/// </summary>
		internal uint GetOp138UInt( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 138 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 139 takes one handle and returns a UInt32.
		/// </summary>
		internal uint GetOp139UInt( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 139 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 140 takes one handle and returns a UInt32.
		/// </summary>
		internal uint GetOp140UInt( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 140 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 141 takes one handle and returns a UInt32.
		/// </summary>
		internal uint GetOp141UInt( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 141 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 142 takes one handle and returns a UInt32.
		/// </summary>
		internal uint GetOp142UInt( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 142 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 143 returns the first reply byte converted to bool; any nonzero byte reads as
		/// true.
		/// </summary>
		internal bool IsRightsIdEnabled( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 143 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 144 sends handle and context and returns a handle on success.
		/// </summary>
		internal bool LoadTrialSource( out IntPtr result, IntPtr handle, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 144 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 145 sends handle and context. The caller's handle is replaced only on success.
		/// </summary>
		internal bool ReleaseShortCodeDecoder( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 145 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 146 writes handle, value, data and context. Opcode 147 uses the identical layout,
		/// so only the opcode tells the two operations apart.
		/// </summary>
		internal bool WritePrivateDataItem( IntPtr handle, uint value, byte[] data, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 146 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 147 uses the same layout as opcode 146 under its own number.
		/// </summary>
		internal bool AddPrivateDataItem( IntPtr handle, uint value, byte[] data, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 147 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 148: a successful reply holds two UInt32 values, read into result and then
		/// result2. On failure both stay 0.
		/// </summary>
		internal bool GetPrivateDataCreationTime( IntPtr handle, out uint result, out uint result2, IntPtr context )
		{
			result = 0;
			result2 = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 148 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					if ( success )
					{
						result2 = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 150 writes handle, value and context. On success the returned bytes become
		/// result; otherwise result stays null.
		/// </summary>
		internal bool ReadPrivateDataItem( IntPtr handle, uint value, out byte[] result, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 150 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 151 writes handle, value and context, and returns the status byte.
		/// </summary>
		internal bool CheckOp151( IntPtr handle, uint value, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 151 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 152: the answer byte follows the status byte and is read only when the status is
		/// nonzero. On failure result stays false.
		/// </summary>
		internal bool PrivateDataItemExists( IntPtr handle, uint value, out bool result, IntPtr context )
		{
			result = false;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 152 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = Convert.ToBoolean( response.ReadByte() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 153 returns a uint after a nonzero status.
		/// </summary>
		internal bool GetLicenseSourceCollectionStatus( IntPtr handle, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 153 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 154 returns a uint after a nonzero status.
		/// </summary>
		internal bool GetLicenseSourceServerValue( IntPtr handle, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 154 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 155 returns a bare UInt32 for the handle.
		/// </summary>
		internal uint GetHostIdType( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 155 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 156 returns a string for the handle.
		/// </summary>
		internal string GetHostIdString( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 156 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 157 rewrites the caller's handle on success. ReleaseLicenseBufferReader forwards
		/// here.
		/// </summary>
		internal bool TryOp157Handle( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 157 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 158 sends no handle: a signed Int32 goes first, then text, then context. A
		/// nonzero status makes result the returned handle.
		/// </summary>
		internal bool TryOp158Handle( out IntPtr result, int number, string text, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 158 );
				request.WriteInt32( number );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 159 sends two handles and context and returns the status byte.
		/// </summary>
		internal bool CheckOp159( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 159 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 160 sends handle and context and replaces the caller's handle on success.
		/// </summary>
		internal bool ReleaseTemplate( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 160 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 162 sends only context and returns a new handle on success.
		/// </summary>
		internal bool CreateFeatureOptions( out IntPtr result, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 162 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 163 writes handle and a UInt32, with no context, and reads nothing back.
		/// </summary>
		internal void RunOp163( IntPtr handle, uint value )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 163 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				using ( this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return;
				}
			}
		}

		/// <summary>
		/// Opcode 164 sends two handles and context and returns the status byte.
		/// </summary>
		internal bool CheckOp164( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 164 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 165 writes handle, data and context, and returns only the status byte.
		/// </summary>
		internal bool SubmitActivationData( IntPtr handle, byte[] data, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 165 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 167 sends the byte array and context with no handle. On success the returned
		/// bytes become result, and on failure result stays null.
		/// </summary>
		internal bool TryOp167Bytes( out byte[] result, byte[] data, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 167 );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 169 uses the same layout as opcode 167: bytes and context in, status and bytes
		/// out.
		/// </summary>
		internal bool TryOp169Bytes( out byte[] result, byte[] data, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 169 );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 170 sends a string and context with no handle, and returns the status byte.
		/// </summary>
		internal bool SetHostId( string text, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 170 );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 171 uses the same layout as opcode 170: a string and context in, the status byte
		/// out.
		/// </summary>
		internal bool SetStoragePath( string text, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 171 );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 172 carries only the flag byte, 1 or 0, with no handle or context. The reply is
		/// disposed unread, so the method gives no result.
		/// </summary>
		internal void SetVmDetectionEnabled( bool flag )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 172 );
				request.WriteByte( (byte)( flag ? 1 : 0 ) );
				using ( this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return;
				}
			}
		}

		/// <summary>
		/// Opcode 173 sends handle and context and returns a handle after a nonzero status.
		/// </summary>
		internal bool TryOp173Handle( IntPtr handle, out IntPtr result, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 173 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 174 returns a handle-typed value straight from the reply, with no status byte.
		/// </summary>
		internal IntPtr GetLicenseStartDate( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 174 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 175 sends data and context with no handle. On success a signed Int32 becomes
		/// result.
		/// </summary>
		internal bool GetMessageType( byte[] data, out int result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 175 );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 177 sends nothing but the opcode and reads one UInt32. Opcodes 178, 179, 182 and
		/// 183 use the same empty request.
		/// </summary>
		internal uint GetMajor()
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 177 );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 178 has an empty request and a UInt32 reply.
		/// </summary>
		internal uint GetMinor()
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 178 );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 179 has an empty request and a UInt32 reply.
		/// </summary>
		internal uint GetBuild()
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 179 );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 180 sends one string with no handle or context and returns one string.
		/// </summary>
		internal string GetOp180String( string text )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 180 );
				request.WriteString( text );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 181 reads six fields with no status byte: four Int32 values and then two UInt16
		/// values. All six are always read, so the reply must carry all of them, 20 bytes of values
		/// plus whatever framing ReadInt32 and ReadUInt16 expect.
		/// </summary>
		internal void GetOp181Fields( IntPtr handle, out int result, out int result2, out int result3, out int result4, out ushort result5, out ushort result6 )
		{
			result = 0;
			result2 = 0;
			result3 = 0;
			result4 = 0;
			result5 = 0;
			result6 = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 181 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					result = response.ReadInt32();
					result2 = response.ReadInt32();
					result3 = response.ReadInt32();
					result4 = response.ReadInt32();
					// The last two fields are two bytes wide each. Reading them with ReadInt32
					// would consume the wrong amount and fail or shift.
					result5 = response.ReadUInt16();
					result6 = response.ReadUInt16();
					return;
				}
			}
		}

		/// <summary>
		/// Opcode 182 has an empty request and a UInt32 reply.
		/// </summary>
		internal uint GetRevision()
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 182 );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 183 has an empty request and a UInt32 reply.
		/// </summary>
		internal uint GetFlags()
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 183 );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 184 has an empty request. The reply is read as three Int32 values, two strings
		/// and a final Int32, all without a status byte.
		/// </summary>
		internal void GetVersion( out int result, out int result2, out int result3, out string result4, out string result5, out int result6 )
		{
			result = 0;
			result2 = 0;
			result3 = 0;
			result4 = null;
			result5 = null;
			result6 = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 184 );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					// The out values are filled strictly in reply order. The final Int32 comes
					// after the two strings, so it cannot be read until both strings have been
					// consumed.
					result = response.ReadInt32();
					result2 = response.ReadInt32();
					result3 = response.ReadInt32();
					result4 = response.ReadString();
					result5 = response.ReadString();
					result6 = response.ReadInt32();
					return;
				}
			}
		}

		/// <summary>
		/// Opcode 185 writes a handle and the flag as a 1 or 0 byte. Nothing is read back.
		/// </summary>
		internal void RunOp185( IntPtr handle, bool flag )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 185 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteByte( (byte)( flag ? 1 : 0 ) );
				using ( this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return;
				}
			}
		}

		/// <summary>
		/// Opcode 186 returns a bare UInt32 for the handle.
		/// </summary>
		internal uint GetOp186UInt( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 186 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 187 returns a handle-typed value straight from the reply.
		/// </summary>
		internal IntPtr GetOp187Handle( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 187 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 188 sends only context and returns a new handle on success.
		/// </summary>
		internal bool CreateRightsIdOptions( out IntPtr result, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 188 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 189 sends handle and context and replaces the caller's handle on success.
		/// </summary>
		internal bool ReleasePrivateDataStore( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 189 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 190 writes handle, the flag as one byte, and context. SetFeatureEnabled forwards
		/// here.
		/// </summary>
		internal bool CheckOp190( IntPtr handle, bool flag, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 190 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteByte( (byte)( flag ? 1 : 0 ) );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 191 sends two handles and context and returns the status byte.
		/// </summary>
		internal bool CheckOp191( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 191 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 192 uses the same handle, flag byte, context layout as opcode 190.
		/// SetRightsIdEnabled forwards here.
		/// </summary>
		internal bool CheckOp192( IntPtr handle, bool flag, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 192 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteByte( (byte)( flag ? 1 : 0 ) );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 193 writes text, value and context with no handle. On success the returned UInt32
		/// becomes result.
		/// </summary>
		internal bool CreateShortCodeDecoder( out IntPtr result, string text, uint value, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 193 );
				request.WriteString( text );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 194 sends handle and context and replaces the caller's handle on success.
		/// </summary>
		internal bool FreeResponse( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 194 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 195 writes text, value, data and context. On success the returned bytes become
		/// result; otherwise result stays null.
		/// </summary>
		internal bool ReadLicenseBuffer( out byte[] result, string text, uint value, byte[] data, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 195 );
				request.WriteString( text );
				request.WriteUInt32( value );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 196 writes text, value and context. On success the reply's UInt32 becomes result.
		/// </summary>
		internal bool CreateLicenseBufferReader( out IntPtr result, string text, uint value, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 196 );
				request.WriteString( text );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 197 sends handle and context and replaces the caller's handle on success.
		/// </summary>
		internal bool FreeVirtualMachineCodeProperties( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 197 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 198 writes handle, text and context, and returns only the status byte.
		/// </summary>
		internal bool ValidateShortCode( IntPtr handle, string text, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 198 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 199 writes handle, text and context. On success the returned bytes become result.
		/// </summary>
		internal bool DecodeShortCode( out byte[] result, IntPtr handle, string text, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 199 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 200 writes text, value, text2 and context: the UInt32 sits between the two
		/// strings. On success result receives the returned bytes.
		/// </summary>
		internal bool ReadShortCode( out byte[] result, string text, uint value, string text2, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 200 );
				request.WriteString( text );
				request.WriteUInt32( value );
				request.WriteString( text2 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 201 has the same request layout as opcode 95 under its own number.
		/// </summary>
		internal bool LoadBufferSource( out IntPtr result, IntPtr handle, byte[] data, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 201 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 202 replaces the caller's handle from the reply only on success.
		/// </summary>
		internal bool TryOp202Handle( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 202 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 203 returns a UInt16 for the handle, so the value fits in 0 to 65535.
		/// </summary>
		internal ushort GetOp203UShort( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 203 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt16();
				}
			}
		}

		/// <summary>
		/// Opcode 204 returns a handle-typed value without a status byte.
		/// </summary>
		internal IntPtr GetOp204Handle( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 204 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 205 returns a handle-typed value without a status byte.
		/// </summary>
		internal IntPtr GetOp205Handle( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 205 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 206 returns a handle-typed value without a status byte.
		/// </summary>
		internal IntPtr GetOp206Handle( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 206 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 207 returns a bare UInt32 for the handle.
		/// </summary>
		internal uint GetOp207UInt( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 207 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 208 writes handle, a UInt16 code and context. The three CreateActivationRequest
		/// overloads each send a different opcode. The compiler picks this one when only handle and
		/// code come before context.
		/// </summary>
		internal bool CreateActivationRequest( out IntPtr result, IntPtr handle, ushort code, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 208 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt16( code );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 209 adds a UInt32 after code. A call such as CreateActivationRequest(out r, h, c,
		/// 5, ctx) binds here, because the constant 5 converts to uint while an int never converts
		/// implicitly to IntPtr.
		/// </summary>
		internal bool CreateActivationRequest( out IntPtr result, IntPtr handle, ushort code, uint value, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 209 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt16( code );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 210 sends an IntPtr handle2 after code instead of a uint. Passing an IntPtr in
		/// that position selects this overload and opcode 210.
		/// </summary>
		internal bool CreateActivationRequest( out IntPtr result, IntPtr handle, ushort code, IntPtr handle2, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 210 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt16( code );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 211 writes handle, data and context, and returns only the status byte.
		/// </summary>
		internal bool CheckOp211( IntPtr handle, byte[] data, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 211 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 212 sends two handles and context. On success the returned bytes become result.
		/// </summary>
		internal bool GenerateShortCodeRequest( out byte[] result, IntPtr handle, IntPtr handle2, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 212 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 213 replaces the caller's handle only on success.
		/// </summary>
		internal bool TryOp213Handle( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 213 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 214 writes handle, data and context. A nonzero status makes result the returned
		/// handle.
		/// </summary>
		internal bool LoadLicenseFileSource( out IntPtr result, IntPtr handle, byte[] data, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 214 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 215 replaces the caller's handle only on success.
		/// </summary>
		internal bool TryOp215Handle( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 215 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 216 returns a UInt16 for the handle.
		/// </summary>
		internal ushort GetOp216UShort( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 216 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt16();
				}
			}
		}

		/// <summary>
		/// Opcode 217 sends handle and context. On success the returned bytes become result;
		/// otherwise result stays null.
		/// </summary>
		internal bool GetResponsePublisherData( out byte[] result, IntPtr handle, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 217 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 218 sends five handles and context. The three ProcessShortCodeResponse overloads
		/// map to opcodes 218, 219 and 220. A call with six IntPtr arguments in total binds here.
		/// </summary>
		internal bool ProcessShortCodeResponse( IntPtr handle, IntPtr handle2, IntPtr handle3, IntPtr handle4, IntPtr handle5, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 218 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)handle3.ToInt32() );
				request.WriteUInt32( (uint)handle4.ToInt32() );
				request.WriteUInt32( (uint)handle5.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 219 takes six handles before context. Seven IntPtr arguments select this
		/// overload.
		/// </summary>
		internal bool ProcessShortCodeResponse( IntPtr handle, IntPtr handle2, IntPtr handle3, IntPtr handle4, IntPtr handle5, IntPtr handle6, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 219 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)handle3.ToInt32() );
				request.WriteUInt32( (uint)handle4.ToInt32() );
				request.WriteUInt32( (uint)handle5.ToInt32() );
				request.WriteUInt32( (uint)handle6.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 220 puts a UInt32 in the fourth position. A seven-argument call whose fourth
		/// argument is a uint binds here rather than to opcode 219.
		/// </summary>
		internal bool ProcessShortCodeResponse( IntPtr handle, IntPtr handle2, IntPtr handle3, uint value, IntPtr handle4, IntPtr handle5, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 220 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)handle3.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)handle4.ToInt32() );
				request.WriteUInt32( (uint)handle5.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 221 sends two handles and context and returns the status byte.
		/// </summary>
		internal bool CheckOp221( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 221 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 222 sends handle and context and returns a handle on success.
		/// </summary>
		internal bool AcquireTrialSource( out IntPtr result, IntPtr handle, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 222 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 223 sends two handles and context. On success result becomes the returned handle.
		/// </summary>
		internal bool TryOp223Handle( out IntPtr result, IntPtr handle, IntPtr handle2, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 223 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 224 sends handle and context and returns a handle on success.
		/// </summary>
		internal bool TryOp224Handle( out IntPtr result, IntPtr handle, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 224 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 225 uses the same layout as opcode 223 under its own number.
		/// </summary>
		internal bool TryOp225Handle( out IntPtr result, IntPtr handle, IntPtr handle2, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 225 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 226 writes handle, text and context. On success the reply's UInt32 becomes
		/// result.
		/// </summary>
		internal bool LoadCertificateSource( out IntPtr result, IntPtr handle, string text, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 226 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 227 has the same layout as opcode 226 under its own number.
		/// </summary>
		internal bool AcquireCertificateSource( out IntPtr result, IntPtr handle, string text, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 227 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 228 writes handle, the flag as one byte, and context, and returns the status
		/// byte.
		/// </summary>
		internal bool CheckOp228( IntPtr handle, bool flag, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 228 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteByte( (byte)( flag ? 1 : 0 ) );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 229 writes handle, text and context, and returns the status byte.
		/// </summary>
		internal bool CheckOp229( IntPtr handle, string text, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 229 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 230 returns a handle-typed value for the handle, with no status byte.
		/// </summary>
		internal IntPtr GetVendorDictionary( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 230 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 231 returns a handle-typed value for the handle, with no status byte.
		/// </summary>
		internal IntPtr GetVirtualMachineInfo( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 231 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 232 returns a uint after a nonzero status; on failure result stays 0.
		/// </summary>
		internal bool TryOp232UInt( IntPtr handle, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 232 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 233 writes handle, value and context, and returns a handle on success.
		/// </summary>
		internal bool TryOp233Handle( IntPtr handle, out IntPtr result, uint value, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 233 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 234 sends handle and context and returns a handle on success.
		/// </summary>
		internal bool TryOp234Handle( out IntPtr result, IntPtr handle, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 234 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcodes 235 to 238 share one layout: handle, a string, then context, answered by the
		/// status byte alone.
		/// </summary>
		internal bool CheckOp235( IntPtr handle, string text, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 235 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 236 writes handle, text and context.
		/// </summary>
		internal bool CheckOp236( IntPtr handle, string text, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 236 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 237 writes handle, text and context.
		/// </summary>
		internal bool CheckOp237( IntPtr handle, string text, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 237 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 238 writes handle, text and context.
		/// </summary>
		internal bool CheckOp238( IntPtr handle, string text, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 238 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 239 writes handle, a signed Int32 and context, and returns the status byte.
		/// </summary>
		internal bool CheckOp239( IntPtr handle, int number, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 239 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteInt32( number );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 240 returns a string for the handle.
		/// </summary>
		internal string GetServerName( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 240 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadString();
				}
			}
		}

		/// <summary>
		/// Opcode 241: on success result is the string after the status byte; otherwise it stays
		/// null.
		/// </summary>
		internal bool GetLicenseSourceInstance( IntPtr handle, out string result, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 241 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadString();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcodes 242 to 245 each return one reply byte as a bool, and any nonzero byte is true.
		/// Because no status byte comes first, a false answer cannot be told apart from a failed
		/// one by this method.
		/// </summary>
		internal bool IsPreview( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 242 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 243 returns one byte as a bool.
		/// </summary>
		internal bool IsConfirmationRequestNeeded( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 243 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 244 returns one byte as a bool.
		/// </summary>
		internal bool IsCloneSuspect( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 244 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 245 returns one byte as a bool.
		/// </summary>
		internal bool IsLicenseMetered( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 245 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 246 writes handle, a 1 or 0 flag byte and context.
		/// </summary>
		internal bool CheckOp246( IntPtr handle, bool flag, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 246 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteByte( (byte)( flag ? 1 : 0 ) );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 247 sends handle and context and returns the status byte.
		/// </summary>
		internal bool CheckOp247( IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 247 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 248 sends two handles and context. On success a signed Int32 becomes result.
		/// </summary>
		internal bool TryOp248Int( IntPtr handle, IntPtr handle2, out int result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 248 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 249 returns a bare UInt32 for the handle.
		/// </summary>
		internal uint GetRenewInterval( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 249 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 250 returns a uint after a nonzero status.
		/// </summary>
		internal bool TryOp250UInt( IntPtr handle, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 250 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 251 takes a handle and returns a UInt32. The parameterless GetVirtualMachineType
		/// overload sends opcode 310 and reads a single byte instead.
		/// </summary>
		internal uint GetVirtualMachineType( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 251 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadUInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 252 returns a uint after a nonzero status.
		/// </summary>
		internal bool TryOp252UInt( IntPtr handle, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 252 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 253 sends two handles and context and returns the status byte.
		/// </summary>
		internal bool CheckOp253( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 253 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 254 has the same layout as opcodes 33 and 34: target is rewritten from the reply
		/// only on success.
		/// </summary>
		internal bool ReleaseLicense( IntPtr handle, ref IntPtr target, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 254 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)target.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						target = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 255 is the largest value a byte can hold. Opcodes are always written as UInt16,
		/// so 256 and above need no different handling.
		/// </summary>
		internal bool IsLicenseReusable( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 255 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 256 writes handle, data, handle2 and context: the byte array sits between the two
		/// handles. On success result becomes the returned handle.
		/// </summary>
		internal bool CreateRequestResponseHandle( out IntPtr result, IntPtr handle, byte[] data, IntPtr handle2, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 256 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 257 sends only context and returns a handle on success.
		/// </summary>
		internal bool GetVirtualMachineCodeProperties( out IntPtr result, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 257 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 258 replaces the caller's handle only on success.
		/// </summary>
		internal bool FreeRequestResponseHandle( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 258 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 259 returns a uint after a nonzero status.
		/// </summary>
		internal bool GetStatusCount( IntPtr handle, out uint result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 259 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 260 reads an Int32, a string and an Int32 after a nonzero status, the same reply
		/// layout as opcode 96.
		/// </summary>
		internal bool GetStatusInformation( IntPtr handle, uint value, out int result, out string result2, out int result3, IntPtr context )
		{
			result = 0;
			result2 = null;
			result3 = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 260 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadInt32();
					}
					if ( success )
					{
						result2 = response.ReadString();
					}
					if ( success )
					{
						result3 = response.ReadInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 261 writes three handles, then a UInt16 code, then context. The code is two bytes
		/// wide, unlike the UInt32 handles around it.
		/// </summary>
		internal bool DeleteShortCodeTemplate( IntPtr handle, IntPtr handle2, IntPtr handle3, ushort code, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 261 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)handle3.ToInt32() );
				request.WriteUInt16( code );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 262 writes handle, a 1 or 0 flag byte and context.
		/// </summary>
		internal bool CheckOp262( IntPtr handle, bool flag, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 262 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteByte( (byte)( flag ? 1 : 0 ) );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 263 writes handle, data and context. On success result becomes the returned
		/// handle.
		/// </summary>
		internal bool AcquireLicenseFileSource( out IntPtr result, IntPtr handle, byte[] data, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 263 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 264 has the same layout as opcode 263 under its own number.
		/// </summary>
		internal bool TryOp264Handle( out IntPtr result, IntPtr handle, byte[] data, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 264 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteBytes( data );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 265 sends handle and context and returns a handle on success.
		/// </summary>
		internal bool GetFeatures( IntPtr handle, out IntPtr result, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 265 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 266: on success two UInt32 values follow the status byte, read into result and
		/// then result2. On failure both stay 0.
		/// </summary>
		internal bool GetServedTime( IntPtr handle, out uint result, out uint result2, IntPtr context )
		{
			result = 0;
			result2 = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 266 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					if ( success )
					{
						result2 = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 267 sends handle and context. On success the reply's UInt32 becomes result.
		/// </summary>
		internal bool GetServerId( IntPtr handle, out IntPtr result, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 267 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 268 returns two uints on success, in reply order. The a alias in the store-names
		/// region forwards here.
		/// </summary>
		internal bool TryOp268UInts( IntPtr handle, out uint result, out uint result2, IntPtr context )
		{
			result = 0;
			result2 = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 268 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadUInt32();
					}
					if ( success )
					{
						result2 = response.ReadUInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 269 returns one reply byte as a bool. The aK alias forwards here.
		/// </summary>
		internal bool GetOp269Bool( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 269 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 270 sends two handles and context and returns the status byte.
		/// </summary>
		internal bool CheckOp270( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 270 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 271 writes handle, a 1 or 0 flag byte and context.
		/// </summary>
		internal bool CheckOp271( IntPtr handle, bool flag, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 271 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteByte( (byte)( flag ? 1 : 0 ) );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 272 sends only context and returns a handle on success.
		/// </summary>
		internal bool TryOp272Handle( out IntPtr result, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 272 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 273 replaces the caller's handle only on success.
		/// </summary>
		internal bool TryOp273Handle( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 273 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 274 writes handle, a 1 or 0 flag byte and context.
		/// </summary>
		internal bool CheckOp274( IntPtr handle, bool flag, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 274 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteByte( (byte)( flag ? 1 : 0 ) );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 275 returns one byte as a bool, with no status byte before it.
		/// </summary>
		internal bool GetOp275Bool( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 275 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 276 writes handle, text, text2, a signed Int32, handle2 and context, so the
		/// second handle comes after the strings and the number. The reply is only the status byte.
		/// </summary>
		internal bool CheckOp276( IntPtr handle, string text, string text2, int number, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 276 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteString( text2 );
				request.WriteInt32( number );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 277 writes handle, a signed Int32 and context.
		/// </summary>
		internal bool CheckOp277( IntPtr handle, int number, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 277 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteInt32( number );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 278 returns a signed Int32 for the handle, read without a status byte.
		/// </summary>
		internal int GetServerInstance( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 278 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 279 writes handle, a signed Int32 and context.
		/// </summary>
		internal bool CheckOp279( IntPtr handle, int number, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 279 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteInt32( number );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 280 writes handle, a signed Int32 and context. On success result becomes the
		/// returned handle.
		/// </summary>
		internal bool LoadServerSource( out IntPtr result, IntPtr handle, int number, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 280 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteInt32( number );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 281 has the same layout as opcode 280 under its own number.
		/// </summary>
		internal bool AcquireServerSource( out IntPtr result, IntPtr handle, int number, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 281 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteInt32( number );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 282: on success a signed Int32 becomes result; otherwise it stays 0.
		/// </summary>
		internal bool GetLicenseSourceServerInstance( IntPtr handle, out int result, IntPtr context )
		{
			result = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 282 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 283 takes four handles and is the four-handle form of the opcode 44 call. On
		/// success the returned bytes become result.
		/// </summary>
		internal bool GenerateCapabilityRequest( IntPtr handle, IntPtr handle2, IntPtr handle3, IntPtr handle4, out byte[] result, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 283 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)handle3.ToInt32() );
				request.WriteUInt32( (uint)handle4.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 284 writes two handles, a signed Int32 and context. On success result receives
		/// the returned bytes.
		/// </summary>
		internal bool GetServerInstanceUuid( IntPtr handle, IntPtr handle2, int number, out byte[] result, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 284 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteInt32( number );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 285 sends two handles and context and returns the status byte.
		/// </summary>
		internal bool CheckOp285( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 285 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 286 sends two handles and context and returns the status byte.
		/// </summary>
		internal bool CheckOp286( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 286 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 287 returns a signed Int32 for the handle.
		/// </summary>
		internal int GetOp287Int( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 287 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 288 sends two handles and context and returns the status byte.
		/// </summary>
		internal bool CheckOp288( IntPtr handle, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 288 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 289 returns one reply byte as a bool.
		/// </summary>
		internal bool GetOp289Bool( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 289 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 290 writes handle, a 1 or 0 flag byte and context.
		/// </summary>
		internal bool CheckOp290( IntPtr handle, bool flag, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 290 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteByte( (byte)( flag ? 1 : 0 ) );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 291 returns one reply byte as a bool.
		/// </summary>
		internal bool GetOp291Bool( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 291 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 292 returns one reply byte as a bool.
		/// </summary>
		internal bool GetOp292Bool( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 292 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 293 returns a signed Int32 for the handle.
		/// </summary>
		internal int GetOp293Int( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 293 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadInt32();
				}
			}
		}

		/// <summary>
		/// Opcode 294 sends only context and returns a handle on success.
		/// </summary>
		internal bool TryOp294Handle( out IntPtr result, IntPtr context )
		{
			result = IntPtr.Zero;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 294 );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 295 replaces the caller's handle only on success.
		/// </summary>
		internal bool TryOp295Handle( ref IntPtr handle, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 295 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						handle = new IntPtr( response.ReadUInt32() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 296 writes handle, a 1 or 0 flag byte and context.
		/// </summary>
		internal bool CheckOp296( IntPtr handle, bool flag, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 296 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteByte( (byte)( flag ? 1 : 0 ) );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 297 returns one reply byte as a bool.
		/// </summary>
		internal bool GetOp297Bool( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 297 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 298 writes handle, text, a signed Int32, handle2 and context, and returns the
		/// status byte.
		/// </summary>
		internal bool CheckOp298( IntPtr handle, string text, int number, IntPtr handle2, IntPtr context )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 298 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteString( text );
				request.WriteInt32( number );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 299 returns a handle-typed value straight from the reply.
		/// </summary>
		internal IntPtr GetHostIds( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 299 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 300 returns a handle-typed value straight from the reply.
		/// </summary>
		internal IntPtr GetOp300Handle( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 300 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return new IntPtr( response.ReadUInt32() );
				}
			}
		}

		/// <summary>
		/// Opcode 301: the answer byte is read only after a nonzero status. On failure result stays
		/// false.
		/// </summary>
		internal bool TryOp301Bool( IntPtr handle, out bool result, IntPtr context )
		{
			result = false;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 301 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = Convert.ToBoolean( response.ReadByte() );
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcodes 302 to 304 each return one reply byte as a bool for the handle.
		/// </summary>
		internal bool GetOp302Bool( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 302 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 303 returns one byte as a bool.
		/// </summary>
		internal bool GetOp303Bool( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 303 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 304 returns one byte as a bool.
		/// </summary>
		internal bool GetOp304Bool( IntPtr handle )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 304 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 305 sends only the opcode and returns one reply byte as a bool.
		/// </summary>
		internal bool IsContainerized()
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 305 );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return Convert.ToBoolean( response.ReadByte() );
				}
			}
		}

		/// <summary>
		/// Opcode 306 writes value and context with no handle. On success the returned bytes become
		/// result.
		/// </summary>
		internal bool TryOp306Bytes( uint value, out byte[] result, IntPtr context )
		{
			result = null;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 306 );
				request.WriteUInt32( value );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						result = response.ReadBytes();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 307 reads six UInt32 fields with no status byte, assigned to result through
		/// result6 in reply order. All six reads always run, so a shorter reply cannot produce a
		/// partial result.
		/// </summary>
		internal void ReadDate( IntPtr handle, out uint result, out uint result2, out uint result3, out uint result4, out uint result5, out uint result6 )
		{
			result = 0;
			result2 = 0;
			result3 = 0;
			result4 = 0;
			result5 = 0;
			result6 = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 307 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					result = response.ReadUInt32();
					result2 = response.ReadUInt32();
					result3 = response.ReadUInt32();
					result4 = response.ReadUInt32();
					result5 = response.ReadUInt32();
					result6 = response.ReadUInt32();
					return;
				}
			}
		}

		/// <summary>
		/// Opcode 308 sends handle, handle2, mode as one byte, and context. A successful reply
		/// holds 48 values in a fixed order: six strings, three Int32, thirty UInt32, two Int32,
		/// four raw bytes, then an Int32, a UInt32 and an Int32. A zero status skips every read and
		/// leaves all outputs at null or 0.
		/// </summary>
		internal bool GetFeatureDetails( IntPtr handle, IntPtr handle2, byte mode,
			out string text1, out string text2, out string text3, out string text4, out string text5, out string text6,
			out int number1, out int number2, out int number3,
			out uint value1, out uint value2, out uint value3, out uint value4, out uint value5,
			out uint value6, out uint value7, out uint value8, out uint value9, out uint value10,
			out uint value11, out uint value12, out uint value13, out uint value14, out uint value15,
			out uint value16, out uint value17, out uint value18, out uint value19, out uint value20,
			out uint value21, out uint value22, out uint value23, out uint value24, out uint value25,
			out uint value26, out uint value27, out uint value28, out uint value29, out uint value30,
			out int number4, out int number5,
			out byte byte1, out byte byte2, out byte byte3, out byte byte4,
			out int number6, out uint value31, out int number7, IntPtr context )
		{
			// Every out parameter is assigned before the request because C# requires it on the
			// failure path too. Chained assignment gives the same null or 0 default to each group.
			text1 = text2 = text3 = text4 = text5 = text6 = null;
			number1 = number2 = number3 = 0;
			value1 = value2 = value3 = value4 = value5 = 0;
			value6 = value7 = value8 = value9 = value10 = 0;
			value11 = value12 = value13 = value14 = value15 = 0;
			value16 = value17 = value18 = value19 = value20 = 0;
			value21 = value22 = value23 = value24 = value25 = 0;
			value26 = value27 = value28 = value29 = value30 = 0;
			number4 = number5 = 0;
			byte1 = byte2 = byte3 = byte4 = 0;
			number6 = 0;
			value31 = 0;
			number7 = 0;
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 308 );
				request.WriteUInt32( (uint)handle.ToInt32() );
				request.WriteUInt32( (uint)handle2.ToInt32() );
				// mode is written as one raw byte. Unlike the bool arguments elsewhere, it is not
				// mapped to 1 or 0, so every value from 0 to 255 goes through.
				request.WriteByte( mode );
				request.WriteUInt32( (uint)context.ToInt32() );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					bool success = Convert.ToBoolean( response.ReadByte() );
					if ( success )
					{
						// The reads follow the reply's field order exactly. Inserting, removing or
						// reordering any line here shifts every later value, and widths must match
						// too, since the four byte fields take one byte each where the
						// neighbouring fields take four.
						text1 = response.ReadString();
						text2 = response.ReadString();
						text3 = response.ReadString();
						text4 = response.ReadString();
						text5 = response.ReadString();
						text6 = response.ReadString();
						number1 = response.ReadInt32();
						number2 = response.ReadInt32();
						number3 = response.ReadInt32();
						value1 = response.ReadUInt32();
						value2 = response.ReadUInt32();
						value3 = response.ReadUInt32();
						value4 = response.ReadUInt32();
						value5 = response.ReadUInt32();
						value6 = response.ReadUInt32();
						value7 = response.ReadUInt32();
						value8 = response.ReadUInt32();
						value9 = response.ReadUInt32();
						value10 = response.ReadUInt32();
						value11 = response.ReadUInt32();
						value12 = response.ReadUInt32();
						value13 = response.ReadUInt32();
						value14 = response.ReadUInt32();
						value15 = response.ReadUInt32();
						value16 = response.ReadUInt32();
						value17 = response.ReadUInt32();
						value18 = response.ReadUInt32();
						value19 = response.ReadUInt32();
						value20 = response.ReadUInt32();
						value21 = response.ReadUInt32();
						value22 = response.ReadUInt32();
						value23 = response.ReadUInt32();
						value24 = response.ReadUInt32();
						value25 = response.ReadUInt32();
						value26 = response.ReadUInt32();
						value27 = response.ReadUInt32();
						value28 = response.ReadUInt32();
						value29 = response.ReadUInt32();
						value30 = response.ReadUInt32();
						number4 = response.ReadInt32();
						number5 = response.ReadInt32();
						// These four are kept as raw bytes rather than converted to bool, so the
						// caller sees the byte values themselves, such as 2 or 255.
						byte1 = response.ReadByte();
						byte2 = response.ReadByte();
						byte3 = response.ReadByte();
						byte4 = response.ReadByte();
						number6 = response.ReadInt32();
						value31 = response.ReadUInt32();
						number7 = response.ReadInt32();
					}
					return success;
				}
			}
		}

		/// <summary>
		/// Opcode 310 has an empty request and reads a single byte as the whole reply.
		/// </summary>
		internal byte GetVirtualMachineType()
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 310 );
				using ( var response = this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return response.ReadByte();
				}
			}
		}

		/// <summary>
		/// Opcode 311 sends one string and reads nothing back.
		/// </summary>
		internal void RunOp311( string text )
		{
			using ( var request = new TlvWriter() )
			{
				request.WriteUInt16( 311 );
				request.WriteString( text );
				using ( this.transport.SendRequest( ref channelId, request.ToArray() ) )
				{
					return;
				}
			}
		}

		#region Store names
		// The names the wrappers call, each forwarding to the one opcode method it stands for
		// (the opcode table is shared with the native stand-in).
		internal bool CreateDictionary( out IntPtr result, IntPtr context ) => TryOp107Handle( out result, context );
		/// <summary>
		/// The alias and its target take identical parameters in identical order, so both produce
		/// the same request bytes.
		/// </summary>
		internal bool ReleaseDictionary( ref IntPtr handle, IntPtr context ) => TryOp13Handle( ref handle, context );
		internal bool DictionaryRemoveIndex( IntPtr handle, uint value, IntPtr context ) => CheckOp114( handle, value, context );
		internal bool DictionaryAddInt( IntPtr handle, string text, int number, IntPtr context ) => CheckOp109( handle, text, number, context );
		internal bool SetFeatureEnabled( IntPtr handle, bool flag, IntPtr context ) => CheckOp190( handle, flag, context );
		internal bool DeleteTrials( IntPtr handle, IntPtr handle2, IntPtr context ) => CheckOp106( handle, handle2, context );
		/// <summary>
		/// aK returns the bool read by opcode 269.
		/// </summary>
		internal bool aK( IntPtr handle ) => GetOp269Bool( handle );
		internal bool SetRightsIdEnabled( IntPtr handle, bool flag, IntPtr context ) => CheckOp192( handle, flag, context );
		internal bool FreeActivationRequest( ref IntPtr handle, IntPtr context ) => TryOp108Handle( ref handle, context );
		/// <summary>
		/// The two A overloads differ only in their trailing parameters. The one with out bool and
		/// out uint sends opcode 45, while the one taking a fourth IntPtr sends opcode 46, and the
		/// compiler chooses by the arguments given.
		/// </summary>
		internal bool A( IntPtr handle, IntPtr handle2, byte[] data, out bool result, out uint result2, IntPtr context ) => TryOp45( handle, handle2, data, out result, out result2, context );
		internal bool A( IntPtr handle, IntPtr handle2, byte[] data, IntPtr handle3, IntPtr context ) => CheckOp46( handle, handle2, data, handle3, context );
		internal bool StoreServerRecord( IntPtr handle, IntPtr handle2, IntPtr context ) => CheckOp110( handle, handle2, context );
		internal bool ApplyHostLicenseSources( IntPtr handle, IntPtr handle2, IntPtr context ) => CheckOp112( handle, handle2, context );
		internal bool ReleaseLicenseBufferReader( ref IntPtr handle, IntPtr context ) => TryOp157Handle( ref handle, context );
		internal bool DeletePrivateDataItem( IntPtr handle, uint value, IntPtr context ) => CheckOp115( handle, value, context );
		/// <summary>
		/// ad returns the handle read by opcode 73.
		/// </summary>
		internal IntPtr ad( IntPtr handle ) => GetOp73Handle( handle );
		/// <summary>
		/// M returns the handle read by opcode 99.
		/// </summary>
		internal IntPtr M( IntPtr handle ) => GetOp99Handle( handle );
		/// <summary>
		/// a forwards to opcode 268 and returns its two uint values in the same order.
		/// </summary>
		internal bool a( IntPtr handle, out uint result, out uint result2, IntPtr context ) => TryOp268UInts( handle, out result, out result2, context );
		#endregion

		/// <summary>
		/// Created by the field initializer when the object is built, before the constructor body
		/// runs. Every request on this instance goes through this one object.
		/// </summary>
		protected NativeLibraryResolver transport = new NativeLibraryResolver();

		/// <summary>
		/// The constructor is protected and empty. Derived classes construct through it, and by
		/// then the initializers for channelId and transport have already run.
		/// </summary>
		protected RemoteHandleClient()
		{
		}
	}
}
