/*
 * Holds one row of a club permission table and converts it to and from protobuf wire format. A row
 * has a ClubPermission value, a localisation key for its description, and two flags for the
 * president and vice-president posts. The three read paths set defaults and then loop over
 * one-byte tags; they differ only in whether they stop at end of stream, at a varint length
 * prefix, or at a length the caller gives. Writing always emits the permission and both flags, and
 * emits the description key only when it is not null.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace HotfixProject.Table {
	/// <summary>
	/// Setters are private, so only the Deserialize methods here fill an instance; PermissionDesc
	/// is resolved from PermissionDescKey each time it is read.
	/// </summary>
	public class ClubPostPermission
	{
		public static int PID { get { return 0; } }
		#region Getters and Setters
		[global::System.ComponentModel.Description(@"权限")]
		public ClubPermission Permission {
			get;
			private set;
		}
		[global::System.ComponentModel.Description(@"权限注释")]
		public string PermissionDescKey {
			get;
			private set;
		}
		[global::System.ComponentModel.Description(@"会长")]
		public bool President {
			get;
			private set;
		}
		[global::System.ComponentModel.Description(@"管理员")]
		public bool VicePresident {
			get;
			private set;
		}
        /// <summary>
        /// Looks the key up through TableLocalization on every access instead of storing the text,
        /// so it returns whatever TableLocalization gives at call time.
        /// </summary>
        public string PermissionDesc
        {
            get
            {
                return TableLocalization.Get(PermissionDescKey);
            }
        }
		#endregion

		public static ClubPostPermission Deserialize(Stream stream)
		{
			ClubPostPermission instance = new ClubPostPermission();
			Deserialize(stream, instance);
			return instance;
		}

		public static ClubPostPermission DeserializeLengthDelimited(Stream stream)
		{
			ClubPostPermission instance = new ClubPostPermission();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ClubPostPermission DeserializeLength(Stream stream, int length)
		{
			ClubPostPermission instance = new ClubPostPermission();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static ClubPostPermission Deserialize(byte[] buffer)
		{
			ClubPostPermission instance = new ClubPostPermission();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ClubPostPermission Deserialize(byte[] buffer, ClubPostPermission instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads to the end of the stream, so the stream must hold only this message.
		/// </summary>
		public static ClubPostPermission Deserialize(Stream stream, ClubPostPermission instance)
		{
			// Permission and both flags get defaults here, which stand when their fields are
			// absent from the input.
			instance.Permission = ClubPermission.ClubDemise;
			instance.President = false;
			instance.VicePresident = false;
			while (true)
			{
				int num = stream.ReadByte();
				if (num == -1)
					break;
				// Tag 8 is the permission as a varint, 18 is the description key with a length
				// prefix, and 24 and 32 are the two flags as varints.
				switch (num)
				{
					case 8:
						// The varint is cast straight to the enum with no range check, so an
						// unlisted number becomes an unnamed ClubPermission value.
						instance.Permission = (ClubPermission)ProtocolParser.ReadUInt64(stream);
						break;
					case 18:
						// ReadString reads a varint byte length and then that many bytes;
						// Serialize writes the key as UTF-8.
						instance.PermissionDescKey = ProtocolParser.ReadString(stream);
						break;
					case 24:
						instance.President = ProtocolParser.ReadBool(stream);
						break;
					case 32:
						instance.VicePresident = ProtocolParser.ReadBool(stream);
						break;
					default:
						// Unknown fields are skipped by wire type; field 0 means the stream is out
						// of step.
						Key key = ProtocolParser.ReadKey((byte)num, stream);
						switch (key.Field)
						{
							default:
								if (key.Field == 0u)
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								ProtocolParser.SkipKey(stream, key);
								break;
						}
						break;
				}
			}
			return instance;
		}

		public static ClubPostPermission DeserializeLengthDelimited(Stream stream, ClubPostPermission instance)
		{
			instance.Permission = ClubPermission.ClubDemise;
			instance.President = false;
			instance.VicePresident = false;
			// The limit is absolute: a length of 9 whose prefix ends at position 40 gives 49, and
			// the loop must stop exactly there or throw.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position < limit)
				{
					int num = stream.ReadByte();
					// Reaching end of stream before the limit means the prefix promised more bytes
					// than the stream holds.
					if (num == -1)
						throw new EndOfStreamException();
					switch (num)
					{
						case 8:
							instance.Permission = (ClubPermission)ProtocolParser.ReadUInt64(stream);
							break;
						case 18:
							instance.PermissionDescKey = ProtocolParser.ReadString(stream);
							break;
						case 24:
							instance.President = ProtocolParser.ReadBool(stream);
							break;
						case 32:
							instance.VicePresident = ProtocolParser.ReadBool(stream);
							break;
						default:
							Key key = ProtocolParser.ReadKey((byte)num, stream);
							switch (key.Field)
							{
								default:
									if (key.Field == 0u)
										throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
									ProtocolParser.SkipKey(stream, key);
									break;
							}
							break;
					}
				}
				else if (stream.Position == limit)
					break;
				else
					throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}

		public static ClubPostPermission DeserializeLength(Stream stream, int length, ClubPostPermission instance)
		{
			instance.Permission = ClubPermission.ClubDemise;
			instance.President = false;
			instance.VicePresident = false;
			// The caller supplies the length; otherwise this is the same bounded loop as above.
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position < limit)
				{
					int num = stream.ReadByte();
					if (num == -1)
						throw new EndOfStreamException();
					switch (num)
					{
						case 8:
							instance.Permission = (ClubPermission)ProtocolParser.ReadUInt64(stream);
							break;
						case 18:
							instance.PermissionDescKey = ProtocolParser.ReadString(stream);
							break;
						case 24:
							instance.President = ProtocolParser.ReadBool(stream);
							break;
						case 32:
							instance.VicePresident = ProtocolParser.ReadBool(stream);
							break;
						default:
							Key key = ProtocolParser.ReadKey((byte)num, stream);
							switch (key.Field)
							{
								default:
									if (key.Field == 0u)
										throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
									ProtocolParser.SkipKey(stream, key);
									break;
							}
							break;
					}
				}
				else if (stream.Position == limit)
					break;
				else
					throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}

		public static void Serialize(Stream stream, ClubPostPermission instance)
		{
			// The pooled scratch stream is taken here and returned at the end so that the shared
			// stack stays balanced.
			var ms = ProtocolParser.Stack.Pop();
			stream.WriteByte(8);
			// The permission is written even when it holds the default value, and so are both
			// flags below.
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Permission);
			// A null key is left out and reads back as null, while an empty string is still
			// written as tag 18 with length 0.
			if (instance.PermissionDescKey != null)
			{
				stream.WriteByte(18);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.PermissionDescKey));
			}
			stream.WriteByte(24);
			// Each bool is written as a one-byte varint, 0 or 1.
			ProtocolParser.WriteBool(stream, instance.President);
			stream.WriteByte(32);
			ProtocolParser.WriteBool(stream, instance.VicePresident);
			ProtocolParser.Stack.Push(ms);
		}

		public static byte[] SerializeToBytes(ClubPostPermission instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Writes a varint byte count first, so DeserializeLengthDelimited knows where this row
		/// ends.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, ClubPostPermission instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
}
