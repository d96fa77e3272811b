/*
 * Sends feature, feature-table and host-id requests for one channel through a transport, encoding
 * them with TlvWriter and decoding replies with TlvReader, and turns date parts read from a handle
 * into DateTime values. Disposal releases the channel's session on the transport before disposing
 * the transport.
 */
using System;
using System.Collections.Generic;
using App.Licensing.Core;
using VelriVia;

namespace App.Licensing.Storage
{
	internal sealed class ActivationChannel : RemoteHandleClient, IDisposable
	{
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}
			if (disposing && this.transport != null)
			{
				this.transport.ReleaseSession(ref this.channelId);
				this.transport.Dispose();
				this.transport = null;
			}
			this.disposed = true;
		}

		public void ValidateCount(long count)
		{
			// Counts above int.MaxValue are rejected because they are later written as a 32-bit
			// int; 2147483648 throws, while negative values pass.
			if (count > 2147483647L)
			{
				throw new InvalidParameterException(string.Format("Count values are currently limited to {0}", 2147483647));
			}
		}

		internal bool SubmitFeature(nint handle, string name, string version, long count, DateTime? expiration, nint errorHandle)
		{
			this.ValidateCount(count);
			bool result;
			using (TlvWriter writer = new TlvWriter())
			{
				writer.WriteUInt16(161);
				// Handles are sent as 32-bit values; in a 64-bit process ToInt32 throws
				// OverflowException for a handle outside the int range.
				writer.WriteUInt32((uint)((IntPtr)handle).ToInt32());
				writer.WriteString(name);
				writer.WriteString(version);
				writer.WriteInt32((int)count);
				// With an expiration, a 1 marker is followed by six 16-bit parts in day, month,
				// year, hour, minute, second order; without one only a 0 marker is written.
				if (expiration != null)
				{
					writer.WriteUInt32(1U);
					writer.WriteUInt16((ushort)expiration.Value.Day);
					writer.WriteUInt16((ushort)expiration.Value.Month);
					writer.WriteUInt16((ushort)expiration.Value.Year);
					writer.WriteUInt16((ushort)expiration.Value.Hour);
					writer.WriteUInt16((ushort)expiration.Value.Minute);
					writer.WriteUInt16((ushort)expiration.Value.Second);
				}
				else
				{
					writer.WriteUInt32(0U);
				}
				writer.WriteUInt32((uint)((IntPtr)errorHandle).ToInt32());
				using (TlvReader reader = this.transport.SendRequest(ref this.channelId, writer.ToArray()))
				{
					// The reply's first byte is the result; any nonzero byte means success.
					result = (reader.ReadByte() != 0);
				}
			}
			return result;
		}

		internal bool FetchFeatureTable(ref Dictionary<int, List<string>> table, nint handle)
		{
			return this.transport.ReadStringLists(ref table, ref this.channelId, 176, handle);
		}

		internal bool FetchHostIds(ref Dictionary<HostIdEnum, List<string>> hostIds, IntPtr handle, IntPtr errorHandle)
		{
			// The dictionary is cleared first, so on failure the caller gets it empty.
			hostIds.Clear();
			bool result;
			using (TlvWriter writer = new TlvWriter())
			{
				writer.WriteUInt16(309);
				writer.WriteUInt32((uint)((IntPtr)handle).ToInt32());
				writer.WriteUInt32((uint)((IntPtr)errorHandle).ToInt32());
				using (TlvReader reader = this.transport.SendRequest(ref this.channelId, writer.ToArray()))
				{
					bool flag = reader.ReadByte() != 0;
					if (flag)
					{
						ushort count = reader.ReadUInt16();
						for (ushort index = 0; index < count; index += 1)
						{
							HostIdEnum key = (HostIdEnum)reader.ReadUInt32();
							string text = reader.ReadString();
							// Repeated keys collect into one list: pairs (k, "a") and (k, "b")
							// give k mapped to ["a", "b"].
							if (hostIds.ContainsKey(key))
							{
								hostIds[key].Add(text);
							}
							else
							{
								hostIds.Add(key, new List<string>
								{
									text
								});
							}
						}
					}
					result = flag;
				}
			}
			return result;
		}

		public DateTime? CreateDate(uint year, uint month, uint day, uint hour, uint minute, uint second)
		{
			DateTime? result;
			// All six parts zero map to MinimumDate instead of failing; any other invalid
			// combination, such as month 0 with a nonzero day, makes the DateTime constructor
			// throw ArgumentOutOfRangeException.
			if (year == 0U && month == 0U && day == 0U && hour == 0U && minute == 0U && second == 0U)
			{
				result = new DateTime?(ActivationChannel.MinimumDate);
			}
			else
			{
				result = new DateTime?(new DateTime((int)year, (int)month, (int)day, (int)hour, (int)minute, (int)second));
			}
			return result;
		}

		public DateTime? ParseDateFromHandle(nint handle)
		{
			DateTime? result = null;
			// A zero handle gives null, which callers can tell apart from the MinimumDate returned
			// for an all-zero date.
			if (handle != IntPtr.Zero)
			{
				uint year = 0U;
				uint month = 0U;
				uint day = 0U;
				uint hour = 0U;
				uint minute = 0U;
				uint second = 0U;
				this.ReadDate(handle, out year, out month, out day, out hour, out minute, out second);
				result = this.CreateDate(year, month, day, hour, minute, second);
			}
			return result;
		}

		public ActivationChannel()
		{
		}

		private bool disposed;

		internal static readonly DateTime MinimumDate = new DateTime(1, 1, 1);
	}
}
