/*
 * Models one WebSocket frame as laid out in RFC 6455: the FIN and RSV bits, opcode, optional
 * 4-byte mask key and payload. SaveToBuffer works as a size probe followed by a write: with too
 * small a Size it returns false and reports the needed length, otherwise it writes the header,
 * extended length, key and masked payload. LoadFromBuffer parses a buffer slice back into the
 * fields, unmasks the payload and records the bytes consumed in FullSize. Masking is an XOR, so
 * the same routine masks on save and unmasks on load.
 */
using System;
using System.Text;

namespace SBWebSocketCommon
{
	internal class TElWebSocketMessage : SBUtils.TSBDisposableBase
	{
		protected bool FFinal;
		protected bool FRSV1;
		protected bool FRSV2;
		protected bool FRSV3;
		protected byte FOpCode;
		protected bool FMask;
		protected byte[] FMaskKey;
		protected byte[] FPayloadData;
		protected int FFullSize;
		
		/// <summary>
		/// XORs Size bytes starting at Offset with the key, cycling through key bytes 0-3, so byte
		/// i=5 uses key[1]; does nothing when FMask is false.
		/// </summary>
		protected void PerformMasking(/* var */ ref byte[] Buffer, int Offset, int Size)
		{
			if (FMask)
			{
				for (int i = 0; i <= Size - 1; i++)
				{
					Buffer[Offset + i] = (byte)(Buffer[Offset + i] ^ FMaskKey[i % 4]);
				}
			}
		}
		
		protected long GetPayloadLen()
		{
			return (FPayloadData == null) ? 0 : FPayloadData.Length;
		}
		
		/// <summary>
		/// True when FIN is clear, the opcode is 0 (continuation), or the payload is longer than
		/// 125 bytes.
		/// </summary>
		protected bool GetFragmented()
		{
			return (!FFinal) || ((FPayloadData == null) ? 0 : FPayloadData.Length) > 125 || FOpCode == 0;
		}
		
		public TElWebSocketMessage()
		{
			// Starts from the same zeroed state that Clear produces.
			Clear();
		}
		
		public override void Destroy()
		{
			SBUtils.__Global.ReleaseArrays(/* var */ ref FMaskKey, /* var */ ref FPayloadData);
			base.Destroy();
		}
		
		public virtual TElWebSocketMessage Clone()
		{
			TElWebSocketMessage Result = new TElWebSocketMessage();
			
			Result.FFinal = FFinal;
			Result.FRSV1 = FRSV1;
			Result.FRSV2 = FRSV2;
			Result.FRSV3 = FRSV3;
			Result.FOpCode = FOpCode;
			Result.FMask = FMask;
			Result.FMaskKey = SBStrUtils.__Global.SBCopy(FMaskKey, 0, (FMaskKey == null) ? 0 : FMaskKey.Length);
			Result.FPayloadData = SBStrUtils.__Global.SBCopy(FPayloadData, 0, (FPayloadData == null) ? 0 : FPayloadData.Length);
			Result.FFullSize = FFullSize;
			
			return Result;
		}
		
		public void Clear()
		{
			FFinal = false;
			FRSV1 = false;
			FRSV2 = false;
			FRSV3 = false;
			FOpCode = 0;
			FMask = false;
			FFullSize = 0;
			SBUtils.__Global.SetLength(/* var */ ref FMaskKey, 0);
			SBUtils.__Global.SetLength(/* var */ ref FPayloadData, 0);
		}
		
		public virtual bool SaveToBuffer(/* var */ ref byte[] Buffer, /* var */ ref int Size)
		{
			byte FinRSVOpCode;
			byte MaskLen;
			ushort L16 = 0;
			long L64 = 0;
			
			int Payloadlen = (FPayloadData == null) ? 0 : FPayloadData.Length;
			
			// Starts at the 2 header bytes plus the payload, then grows by 4 for a mask key and by
			// 2 or 8 for an extended length; a masked 300-byte payload needs 2+300+4+2 = 308.
			int RequiredLen = 2 + Payloadlen;
			
			FinRSVOpCode = 0;
			if (FFinal) FinRSVOpCode |= 0x80;
			if (FRSV1) FinRSVOpCode |= 0x40;
			if (FRSV2) FinRSVOpCode |= 0x20;
			if (FRSV3) FinRSVOpCode |= 0x10;
			// The opcode is ORed in without masking, so it has to fit in the low four bits or it
			// will set flag bits.
			FinRSVOpCode = (byte)(FinRSVOpCode | FOpCode);
			
			MaskLen = 0;
			if (FMask)
			{
				MaskLen |= 0x80;
				RequiredLen = (int)(RequiredLen + 4);
			}
			
			byte L;
			// Lengths up to 125 go directly into the second byte, 126 to 65535 use marker 126 plus
			// a 16-bit field, and larger ones use marker 127 plus a 64-bit field.
			if (Payloadlen <= 125)
			{
				L = (byte)Payloadlen;
			}
			else
			{
				if (Payloadlen > 125 && Payloadlen <= 65535)
				{
					L = (byte)126;
					L16 = (ushort)Payloadlen;
					RequiredLen = RequiredLen + 2;
				}
				else
				{
					L = (byte)127;
					L64 = (long)Payloadlen;
					RequiredLen = RequiredLen + 8;
				}
			}
			
			// Nothing is written and no key is generated on this path, so the caller can grow
			// Buffer to Size and call again.
			if (RequiredLen > Size)
			{
				Size = RequiredLen;
				return false;
			}

			MaskLen = (byte)(MaskLen | L);
			
			// A key is generated only when masking is on and none is set; it stays on the message,
			// so later saves reuse it.
			if (FMask && ((FMaskKey == null) ? 0 : FMaskKey.Length) == 0)
			{
				SBUtils.__Global.SetLength(/* var */ ref FMaskKey, 4);
				SBRandom.__Global.SBRndGenerate(/* var */ ref FMaskKey, (FMaskKey == null) ? 0 : FMaskKey.Length);
			}
			
			Buffer[0] = FinRSVOpCode;
			Buffer[1] = MaskLen;
			int WritePos = 2;

			if (L == 126)
			{
                unchecked 
                {
                    SBUtils.__Global.SwapUInt16(L16, /* var */ ref Buffer, ref WritePos);
                }
                WritePos = 4;
			}
			else 
			{
                if (L == 127)
                {
                    // Reverses the byte order before taking the bytes, which puts the 8-byte
                    // length field at offset 2 in big-endian order on little-endian hosts.
                    L64 = SBUtils.__Global.SwapInt64(L64);
					
                    byte[] L64buffer = BitConverter.GetBytes(L64);
					SBUtils.__Global.SBMove(L64buffer, 0, Buffer, 2, (L64buffer == null) ? 0 : L64buffer.Length);
					
                    WritePos = 10;
                }
			}
			
			if (FMask)
			{
				SBUtils.__Global.SBMove(FMaskKey, 0, Buffer, WritePos, (FMaskKey == null) ? 0 : FMaskKey.Length);
				WritePos = WritePos + ((FMaskKey == null) ? 0 : FMaskKey.Length);
			}
			
			// The payload is masked inside Buffer only, so FPayloadData stays unmasked.
			SBUtils.__Global.SBMove(FPayloadData, 0, Buffer, WritePos, Payloadlen);
			PerformMasking(/* var */ ref Buffer, WritePos, Payloadlen);
			
			Size = RequiredLen;
			return true;
		}
		
		/// <summary>
		/// Offset marks the frame start and Size is the number of bytes available from there; it
		/// returns false on a short or invalid slice, and fields parsed before that point keep
		/// their new values.
		/// </summary>
		public virtual bool LoadFromBuffer(byte[] Buffer, int Offset, int Size)
		{
			if (Size < 2) return false;
			
			FFinal = (Buffer[Offset] & 0x80) != 0;
			FRSV1 = (Buffer[Offset] & 0x40) != 0;
			FRSV2 = (Buffer[Offset] & 0x20) != 0;
			FRSV3 = (Buffer[Offset] & 0x10) != 0;
			FOpCode = (byte)(Buffer[Offset] & 0x0F);
			FMask = (Buffer[Offset + 1] & 0x80) != 0;
			byte L = (byte)(Buffer[Offset + 1] & 0x7F);
			int ReadPos = 2;

			long PayloadLen;
			if (L <= 125)
			{
				PayloadLen = L;
			}
			else
			{
				// The strict comparison needs at least 5 bytes for marker 126 and 11 for marker
				// 127; a marker 126 that fails its check also fails the 127 test and returns
				// false.
				if (L == 126 && ReadPos + 2 < Size)
				{
					ushort L16 = SBUtils.__Global.SwapUInt16(Buffer, (uint)(Offset + 2));
					PayloadLen = L16;
					ReadPos = 4;
				}
				else 
				{
					if (L == 127 && ReadPos + 8 < Size)
					{
						byte[] PayloadLenBuffer = null;
						
						SBUtils.__Global.SetLength(/* var */ ref PayloadLenBuffer, 8);
						SBUtils.__Global.SBMove(Buffer, Offset + 2, PayloadLenBuffer, 0, 8);
						
						// A 64-bit length with its top bit set becomes negative here and is
						// rejected by the check below.
						long L64 = unchecked((long)BitConverter.ToUInt64(PayloadLenBuffer, 0));
						PayloadLen = SBUtils.__Global.SwapInt64(L64);
						ReadPos = 10;
					}
					else
					{
						return false;
					}
				}
			}
			
			if (FMask)
            {
				if (ReadPos + 4 > Size)
				    return false;

                    SBUtils.__Global.SetLength(/* var */ ref FMaskKey, 4);
                    SBUtils.__Global.SBMove(Buffer, Offset + ReadPos, FMaskKey, 0, (FMaskKey == null) ? 0 : FMaskKey.Length);
                    ReadPos = ReadPos + ((FMaskKey == null) ? 0 : FMaskKey.Length);
            }
			
			// With Size 10, a 2-byte header, a 4-byte key and PayloadLen 5, the frame needs 11
			// bytes, so the call returns false.
			if (PayloadLen < 0 || ReadPos + PayloadLen > Size)
                return false;

			SBUtils.__Global.SetLength(/* var */ ref FPayloadData, (int)(PayloadLen));
			SBUtils.__Global.SBMove(Buffer, Offset + ReadPos, FPayloadData, 0, (int)(PayloadLen));
            PerformMasking(/* var */ ref FPayloadData, 0, (int)(PayloadLen));
			
			// The header, key and payload bytes consumed, for example 2+4+5 = 11, so a caller can
			// advance Offset by FullSize to reach the next frame.
			FFullSize = (int)(ReadPos + PayloadLen);
			return true;
		}
		
		public bool IsFinal
		{
			get
			{
				return FFinal;
			}
			set
			{
				FFinal = value;
			}
		}
		
		public bool RSV1
		{
			get
			{
				return FRSV1;
			}
			set
			{
				FRSV1 = value;
			}
		}
		
		public bool RSV2
		{
			get
			{
				return FRSV2;
			}
			set
			{
				FRSV2 = value;
			}
		}
		
		public bool RSV3
		{
			get
			{
				return FRSV3;
			}
			set
			{
				FRSV3 = value;
			}
		}
		
		public byte OpCode
		{
			get
			{
				return FOpCode;
			}
			set
			{
				FOpCode = value;
			}
		}
		
		public bool Mask
		{
			get
			{
				return FMask;
			}
			set
			{
				FMask = value;
			}
		}
		
		/// <summary>
		/// Taken from the payload array's length, not from a header field.
		/// </summary>
		public long PayloadLen
		{
			get
			{
				return GetPayloadLen();
			}
		}
		
		public bool Fragmented
		{
			get
			{
				return GetFragmented();
			}
		}
		
		/// <summary>
		/// Masking reads key bytes 0-3 and the frame reserves exactly 4 bytes for the key, so a key
		/// assigned here should be 4 bytes long.
		/// </summary>
		public byte[] MaskKey
		{
			get
			{
				return FMaskKey;
			}
			set
			{
				FMaskKey = value;
			}
		}
		
		public byte[] PayloadData
		{
			get
			{
				return FPayloadData;
			}
			set
			{
				FPayloadData = value;
			}
		}
		
		/// <summary>
		/// Set by LoadFromBuffer; SaveToBuffer reports its length through the Size argument
		/// instead.
		/// </summary>
		public int FullSize
		{
			get
			{
				return FFullSize;
			}
		}
	}
}
