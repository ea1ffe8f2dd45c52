/*
 * Builds and parses HTTP message bodies: an owning list of multipart form parts, and two transfer
 * processors that share one abstract encode/decode contract. TElHTTPChunkedProcessor frames
 * outgoing data as chunks and, when decoding, runs a size/data/header state machine that persists
 * across calls and consumes only what it can parse. TElHTTPCompressedProcessor wraps a deflate
 * context for encoding and a raw-inflate stream for decoding, and adds gzip header, CRC-32 and
 * length handling when Gzipped is set. Both processors must be initialized before use, and each
 * keeps stream state in fields, so one instance serves one direction of one body at a time.
 */
using System;
using System.Linq;
using System.Text;

namespace SBHTTPSCommon
{
    /// <summary>
    /// Owns its parts: Delete, Clear and Destroy free every part they remove, so a part added here
    /// must not be freed by the caller. Each Add method appends and returns the position
    /// ArrayList.Add gives, which is the previous Count.
    /// </summary>
    class TElHTTPMultipartList : SBUtils.TSBDisposableBase
    {
        protected internal System.Collections.ArrayList FParts;
        protected internal int GetCount()
        {
            TElHTTPMultipartList list = this;
            return list.FParts.Count;
        } // TElHTTPMultipartList.GetCount
        
        /// <summary>
        /// Checks the range against Count before the cast, so a negative or too-large index throws
        /// EElHTTPSError carrying the index, not ArrayList's own exception.
        /// </summary>
        protected internal TElHTTPMultipartPart GetPart(int Index)
        {
            TElHTTPMultipartList list = this;
            TElHTTPMultipartPart part;
            if ((Index >= 0) && Index < list.Count)
				part = list.FParts[Index] as TElHTTPMultipartPart;
			else
				throw new EElHTTPSError(
					String.Format("Index out of bounds ({0}).",Index)
				);
			return part;
		} // TElHTTPMultipartList.GetPart
        
        public TElHTTPMultipartList() : base()
		{
			FParts = new System.Collections.ArrayList();
		} // TElHTTPMultipartList.Create
		
		/// <summary>
		/// Clear runs first so every part is freed before the ArrayList itself is released.
		/// FreeAndNil takes an object by ref, so the field goes through an object local and the
		/// result is written back.
		/// </summary>
		public override void  Destroy()
		{
            TElHTTPMultipartList list = this;
			list.Clear();
            object parts = list.FParts;
			SBUtils.__Global.FreeAndNil(ref parts);
            list.FParts = (System.Collections.ArrayList)parts;
			base.Destroy();
		} // TElHTTPMultipartList.Destroy
		
		/// <summary>
		/// The part is added to the list before its fields are set. The returned value is its
		/// index, so the first call on an empty list returns 0.
		/// </summary>
		public int AddFormField(string FieldName, string FieldValue)
		{
    		TElHTTPMultipartPart part = new TElHTTPMultipartPart();
    		int AddFormField = FParts.Add(part);
			part.FieldName = FieldName;
			part.FieldValue = FieldValue;
    		
    		return AddFormField;
		} // TElHTTPMultipartList.AddFormField
		
		/// <summary>
		/// Only the stream reference and the CloseStream flag are stored; what happens to the
		/// stream later is up to the part, not the list.
		/// </summary>
		public int AddFormFile(string FieldName, string Filename, string ContentType, System.IO.Stream FileStream, bool CloseStream)
		{
    		TElHTTPMultipartPart part = new TElHTTPMultipartPart();
    		int AddFormFile = FParts.Add(part);
			part.FieldName = FieldName;
			part.Filename = Filename;
			part.ContentType = ContentType;
			part.Stream = FileStream;
			part.CloseStream = CloseStream;
    		
    		return AddFormFile;
		} // TElHTTPMultipartList.AddFormFile
		
		/// <summary>
		/// Like AddFormFile, but the part is keyed by ContentID instead of a form field name.
		/// </summary>
		public int AddContentStream(string ContentID, string ContentType, System.IO.Stream AStream, bool CloseStream)
		{
    		TElHTTPMultipartPart part = new TElHTTPMultipartPart();
    		int AddContentStream = FParts.Add(part);
			part.ContentID = ContentID;
			part.ContentType = ContentType;
			part.Stream = AStream;
			part.CloseStream = CloseStream;
    		
    		return AddContentStream;
		} // TElHTTPMultipartList.AddContentStream
		
		/// <summary>
		/// Appends a blank part for the caller to fill in through the Parts indexer.
		/// </summary>
		public int Add()
		{
		    int index = FParts.Add(new TElHTTPMultipartPart());
		    
		    return index;
		} // TElHTTPMultipartList.Add
		
		/// <summary>
		/// A null part is rejected with -1 and the list is left unchanged; a non-null part becomes
		/// owned by the list.
		/// </summary>
		public int Add(TElHTTPMultipartPart APart)
		{
			int AddRet;
		    if (APart != null)
    			AddRet = FParts.Add(APart);
    		else
    			AddRet = -1;
    		
    		return AddRet;
		} // TElHTTPMultipartList.Add
		
		/// <summary>
		/// No range check here: ArrayList.Insert accepts 0..Count, with Count appending, and raises
		/// its own exception otherwise rather than EElHTTPSError.
		/// </summary>
		public void Insert(int Index, TElHTTPMultipartPart APart)
		{
			FParts.Insert(Index, APart);
		} // TElHTTPMultipartList.Insert
		
		/// <summary>
		/// The part is freed before its slot is removed, and later parts shift down by one index.
		/// </summary>
		public void Delete(int Index)
		{
            TElHTTPMultipartList list = this;
			if ((Index >= 0) && Index < list.Count)
			
			{
				(list.FParts[Index] as TElHTTPMultipartPart).Free();
				list.FParts.RemoveAt(Index);
			}
			else
			 	throw new EElHTTPSError(
			 		String.Format("Index out of bounds ({0}).",Index)
				);
		} // TElHTTPMultipartList.Delete
		
		/// <summary>
		/// The inclusive bound is turned into an exclusive one for the do-while. For example, with
		/// 3 parts the bound goes from 2 to 3 and i visits 0, 1 and 2. On an empty list the loop is
		/// skipped and only FParts.Clear runs.
		/// </summary>
		public void Clear()
		{
			int upperBound = FParts.Count - 1;
			int i = 0;
			if (i <= upperBound)
			{
				upperBound++;
				do
				{
					(FParts[i] as TElHTTPMultipartPart).Free();
                    // Each slot is nulled as soon as its part is freed, so the list never holds a
                    // freed part.
                    FParts[i] = null;
					i++;
				} while (i != upperBound) ;
			}
			
			FParts.Clear();
		} // TElHTTPMultipartList.Clear
		
		public int Count
		{
		    get
		    {
		        TElHTTPMultipartList list = this;
			    int GetCountRet = list.GetCount();
			    
			    return GetCountRet;
			} // TElHTTPMultipartList.get_Count
		}
        /// <summary>
        /// The indexer is published under the name Parts instead of the default Item. It is
        /// read-only and goes through GetPart's range check.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Parts")]
		public TElHTTPMultipartPart this[int Index]
		{
		    get
		    {
				    TElHTTPMultipartList list = this;
			    TElHTTPMultipartPart GetPartRet = list.GetPart(Index);
			    
			    return GetPartRet;
			} // TElHTTPMultipartList.get_Parts
		}
    }
    
    /// <summary>
    /// Initialize must be called before EncodeData or DecodeData; it fixes the direction in
    /// FIsEncoder and resets the stream state. DecodeData reports through Processed how many input
    /// bytes it consumed and through EndReached whether the body ended.
    /// </summary>
    abstract class TElHTTPEncodingProcessor : SBUtils.TSBDisposableBase
	{
		/// <summary>
		/// TElHTTPChunkedProcessor.EncodeData adds each payload size here, leaving out the chunk
		/// framing bytes.
		/// </summary>
		protected internal long FBytesEncoded;
		protected internal bool FIsEncoder;
		public abstract void
		Initialize(bool AsEncoder);
		public abstract byte[] DecodeData(byte[] Buffer, int Position, int Size, ref int Processed, ref bool EndReached);
		public abstract byte[] EncodeData(byte[] Buffer, int Position, int Size);
		public long BytesEncoded
		{
		    get
		    {
				return FBytesEncoded;
			} // TElHTTPEncodingProcessor.get_BytesEncoded
		}
    }
    
    /// <summary>
    /// Decoding cycles chSize (hex size line), chData (payload) and chHeader (the CRLF after data,
    /// or trailers after the last chunk). The state and the progress inside the current chunk live
    /// in fields, so a chunk may be split across any number of DecodeData calls.
    /// </summary>
    class TElHTTPChunkedProcessor : TElHTTPEncodingProcessor
	{
		/// <summary>
		/// -1 means no size line has been parsed yet; FChunkRead counts the bytes of the current
		/// chunk already returned.
		/// </summary>
		protected int FChunkLength;
		protected int FChunkRead;
		protected byte[] FChunkBuffer;
		protected TSBHTTPChunkState FChunkState;
		public override void
		Destroy()
		{
    		SBUtils.__Global.ReleaseArray(ref FChunkBuffer);

    		base.Destroy();
		} // TElHTTPChunkedProcessor.Destroy
		
		/// <summary>
		/// Resets the state to expect a size line with nothing read, so one instance can be reused
		/// for a new body.
		/// </summary>
		public override void 
		Initialize(bool AsEncoder)
		{
			FChunkLength = -1;
			FChunkRead = 0;
			FChunkState = TSBHTTPChunkState.chSize;
			SBUtils.__Global.SetLength(ref FChunkBuffer, 0);
			FIsEncoder = AsEncoder;
		} // TElHTTPChunkedProcessor.Initialize
		
		/// <summary>
		/// Bytes it cannot parse yet, such as a partial size line or trailer, are not buffered
		/// here. The caller must keep input from Position + Processed onward and pass it again with
		/// more data. The return value holds the payload decoded from whole and partial chunks.
		/// </summary>
		public override byte[] DecodeData(byte[] Buffer, int Position, int Size, ref int Processed, ref bool EndReached)
		{
		    byte[] DecodeData = null;
		    int Ttemp;
		    long Ltemp;
		    byte[] TmpArr;
		    TmpArr = null;
		    int Chunksize = 0;
		    EndReached = false;
		    Processed = 0;
		    byte[] Result = SBUtils.__Global.EmptyArray();

		    byte[] ResultTemp = null;
		    SBUtils.__Global.SetLength(ref ResultTemp, 0);
		    while (true)
		    {
		    	// The loop also ends early through the returns below when a state needs more bytes
		    	// than remain.
		    	if ( Processed >= Size )
		    		break;
		    	switch(FChunkState)
		    	{
		    		case TSBHTTPChunkState.chSize:

		    			// At least 3 bytes are needed: one hex digit and CRLF.
		    			if ( Size - Processed < 3 )
		    			{
		    				DecodeData = ResultTemp;
		    				return DecodeData;
						}

						FChunkLength = -1;
						FChunkRead = 0;

		    			// SBPos is used as returning the absolute index of CRLF in Buffer, hence
		    			// Ttemp - Position as the length. When there is no CRLF, decoding stops
		    			// and the whole size line is left for the next call.
		    			Ttemp = SBStrUtils.__Global.SBPos(SBConstants.__Global.CRLFByteArray, Buffer, Position);
		    			if ( Ttemp == -1 )
		    			{
		    				DecodeData = ResultTemp;
		    				return DecodeData;
		    			}
		    			Chunksize = Ttemp;
		    			TmpArr = SBStrUtils.__Global.SBCopy(Buffer, Position, Ttemp - Position);
		    			try
		    			{
		    				// AllowHexSpecifier parses bare hex digits with no "0x" prefix. Chunk
		    				// extensions after a ';' are ignored.
		    				string SizeStr = SBUtils.__Global.StringOfBytes(TmpArr);
		    				if (SizeStr.IndexOf(';') >= 0)
		    					SizeStr = SizeStr.Substring(0, SizeStr.IndexOf(';'));
		    				// With AllowHexSpecifier, "1A" parses as 26 and "0" as 0.
		    				FChunkLength = int.Parse(SBStrUtils.__Global.StringTrim(SizeStr), 
		    					System.Globalization.NumberStyles.AllowHexSpecifier);
						}
						catch (System.Exception E)
						{
							// When DefaultExceptionHandler returns true the original exception
							// propagates; otherwise it becomes an EElHTTPSError.
							if (SBUtils.__Global.DefaultExceptionHandler(E))
							{
								throw;
							}
		    				// An unparsable size cannot be decoded further.
		    				FChunkLength = -1;
		    				throw new EElHTTPSError("Invalid chunk size.");
						}
		    			SBUtils.__Global.ReleaseArray(ref TmpArr);

		    			// read until CRLF the size, convert to int
		    			Processed = Processed + Chunksize - Position + 2;
		    			Position = Chunksize + 2;
		    			// A zero size marks the last chunk, and the state moves to chHeader to
		    			// consume the final CRLF or the trailer fields.
		    			EndReached = FChunkLength == 0;
		    			if ( ! EndReached )
		    				FChunkState = TSBHTTPChunkState.chData;
		    			else
		    				FChunkState = TSBHTTPChunkState.chHeader;
		    			break;
		    		case TSBHTTPChunkState.chData:
		    			// Copies the smaller of what the chunk still lacks and what the input
		    			// still holds. Example: chunk 26 with 20 read and 10 input bytes left
		    			// gives 6.
		    			if ( FChunkLength - FChunkRead < Size - Processed )
		    				Ltemp = FChunkLength - FChunkRead;
		    			else
		    				Ltemp = Size - Processed;
		    			Ttemp = ResultTemp.Length;

		    			SBUtils.__Global.SetLength(ref ResultTemp, ResultTemp.Length + (int)(Ltemp));
		    			SBUtils.__Global.SBMove(Buffer, Position, ResultTemp, Ttemp, (int)(Ltemp));
		    			Position = Position + (int)(Ltemp);
		    			Processed = Processed + (int)(Ltemp);
		    			FChunkRead = (int)(FChunkRead + Ltemp);
		    			// Once the chunk is complete, the CRLF after its data is consumed in
		    			// chHeader.
		    			if ( FChunkRead == FChunkLength )
		    			{
		    				FChunkState = TSBHTTPChunkState.chHeader;
		    				FChunkRead = 0;
							FChunkLength = -1;
						}
						break;
		    		case TSBHTTPChunkState.chHeader:
		    			if ( Size - Processed < 2 )
		    			{
		    				DecodeData = ResultTemp;
		    				return DecodeData;
		    			}
		    			// calculate the number of bytes to read
		    			// read the bytes, if equal to CRLF - 2 bytes
		    			if ( Buffer[Position] == 13 && Buffer[Position + 1] == 10 )
		    				Ttemp = 2;
		    			else
		    			{
		    				Ttemp = SBStrUtils.__Global.SBPos(SBConstants.__Global.CRLFCRLFByteArray, Buffer, Position);
		    				if ( Ttemp == -1 )
		    				{
		    					DecodeData = ResultTemp;
		    					return DecodeData;
		    				}
		    				Ttemp = Ttemp - Position + 4;
						}
		    			Processed = Processed + Ttemp;
		    			Position = Position + Ttemp;
		    			FChunkState = TSBHTTPChunkState.chSize;
		    			FChunkRead = 0;
		    			FChunkLength = -1;
		    			break;
		    	}// end switch
		    } // end while
		    DecodeData = ResultTemp;
		    
		    return DecodeData;
		} // TElHTTPChunkedProcessor.DecodeData

		/// <summary>
		/// Frames Size bytes as one chunk: the size text, CRLF, the data and CRLF. For example, 5
		/// bytes give "5", CRLF, the 5 bytes and CRLF, 10 bytes in all.
		/// </summary>
		public override byte[] EncodeData(byte[] Buffer, int Position, int Size)
		{
		    byte[] EncodeData = null;
			byte[] TempArr = SBUtils.__Global.BytesOfString(SBUtils.__Global.IntToHex(Size, 0));
			int TempPos;
			
			SBUtils.__Global.SetLength(ref EncodeData, TempArr.Length + 2 + Size + 2);

			SBUtils.__Global.SBMove(TempArr, 0, EncodeData, 0, TempArr.Length);
			TempPos = TempArr.Length;
			EncodeData[TempPos] = 13;
			EncodeData[TempPos + 1] = 10;
	  		SBUtils.__Global.SBMove(Buffer, Position, EncodeData, TempArr.Length + 2, Size);
			TempPos = TempArr.Length + 2 + Size;
			EncodeData[TempPos] = 13;
			EncodeData[TempPos + 1] = 10;
			FBytesEncoded = FBytesEncoded + Size;

			SBUtils.__Global.ReleaseArray(ref TempArr);
			return EncodeData;
		} // TElHTTPChunkedProcessor.EncodeData
 		
		/// <summary>
		/// Emits the data chunk followed by the output of a zero-size EncodeData, the chunk that
		/// ends the body. FBytesEncoded grows only by Size.
		/// </summary>
		public byte[] EncodeLastData(byte[] Buffer, int Position, int Size)
		{
			byte[] Temp = EncodeData(Buffer, Position, Size);
			byte[] Temp2 = EncodeData(Buffer, 0, 0);

			SBUtils.__Global.SetLength(ref Temp, (Temp.Length) + ((Temp2.Length)));
			// Temp was lengthened above, so Temp2 is copied into its new tail.
			SBUtils.__Global.SBMove(Temp2, 0, Temp, Temp.Length - Temp2.Length, Temp2.Length);
			return Temp;
		} // TElHTTPChunkedProcessor.EncodeLastData
    }
    
    partial class TElHTTPCompressedProcessor : TElHTTPEncodingProcessor
	{
		/// <summary>
		/// Inflate state, kept between DecodeData calls.
		/// </summary>
		protected SBZCommonUnit.TZStreamRec FZLibStream;
		/// <summary>
		/// Input that inflate has not consumed yet; it is carried into the next DecodeData call.
		/// </summary>
		protected byte[] FZLibBuffer;
		protected byte FGZipFlags;
		/// <summary>
		/// FGZSkipBytes counts header bytes still to drop from later input, and FGZBuffer gathers
		/// the header bytes handed to SkipGZHeader.
		/// </summary>
		protected TGZHeaderSkipped FGZHeaderSkipped;
		protected int FGZSkipBytes;
		protected byte[] FGZBuffer;
		protected bool FGZipped;
		protected bool FDeflated;
		protected int FCompLevel;
		protected bool FInitialized;
		protected bool FFinalized;
		protected bool FFirstCall;
		/// <summary>
		/// Running CRC-32 register and uncompressed byte count, written as the gzip trailer when
		/// encoding is finalized.
		/// </summary>
		protected uint FCRC32Res;
		protected uint FSize;
		protected SBZlib.TZlibContext FCtx;
		/// <summary>
		/// Holds incoming gzip bytes until at least 10 are available, the size of the fixed gzip
		/// header.
		/// </summary>
		protected byte[] FHeader;
		/// <summary>
		/// Strips the gzip header from Buffer and returns true once SkipGZHeader reports
		/// gzFinished. Buffer is cut down to the bytes that follow the header, and header parsing
		/// resumes on the next call if it is incomplete. The loop repeats while SkipGZHeader still
		/// consumes bytes.
		/// </summary>
		protected bool SkipHeader(ref byte[] Buffer)
		{
			TElHTTPCompressedProcessor processor = this;
		    bool SkipHeader = false;
		    int SkipHeaderRet = 0;
		    int oldLength = 0;
		    int i;
		    int BufSize = 0;
		    byte[] aBuffer = Buffer;
		    int aBufSize = aBuffer?.Length ?? 0;
		    int aIndex = 0;
		    BufSize = aBufSize;
		    do
		    {
		    	if (FGZHeaderSkipped == TGZHeaderSkipped.gzFinished)
		    		break;
				// Drops bytes the header parser asked to skip. Example: 5 to skip with 3 available
				// leaves 2 to skip and no input.
				if ( FGZSkipBytes > 0 )
				{
					if ( BufSize >= FGZSkipBytes )
					{
						aIndex = aIndex + FGZSkipBytes;
						BufSize = BufSize - FGZSkipBytes;
						FGZSkipBytes = 0;
					}
					else
					{
						FGZSkipBytes = FGZSkipBytes - BufSize;
						aIndex = 0;
						BufSize = 0;

					}
				}
		    	if( FGZSkipBytes == 0 )
		    	{
		    		if (SkipHeaderRet == 0)
		    		{
		    			// Input after any skipped bytes is appended to FGZBuffer so the parser
		    			// always sees the header from its start.
		    			oldLength = FGZBuffer?.Length ?? 0;
		    			SBUtils.__Global.SetLength(ref FGZBuffer, oldLength + BufSize);
		    			SBUtils.__Global.SBMove(Buffer, aIndex, FGZBuffer, oldLength, BufSize);
		    		}
		    		int gzLength = FGZBuffer?.Length ?? 0;
					if (gzLength > 0)
					{
						FGZHeaderSkipped = processor.SkipGZHeader(FGZBuffer, ref SkipHeaderRet, ref FGZSkipBytes, FGZHeaderSkipped);
					}
					else
						SkipHeaderRet = 0;
					if (( SkipHeaderRet == 0 ) && (FGZHeaderSkipped != TGZHeaderSkipped.gzFinished))
						BufSize = aIndex = 0;
					else
					{
						// SkipHeaderRet header bytes are removed from the front of FGZBuffer. Any
						// part of them that came from this call's input, i, is also advanced past
						// in Buffer.
						i = SkipHeaderRet - (gzLength - BufSize);
						SBUtils.__Global.SBMove(FGZBuffer, SkipHeaderRet, FGZBuffer, 0, FGZBuffer.Length - SkipHeaderRet);
						SBUtils.__Global.SetLength(ref FGZBuffer, FGZBuffer.Length - SkipHeaderRet);
						if ( i > 0 )
						{
							BufSize = BufSize - i;
							aIndex = aIndex + i;

						}
					}
				}
		    } while (!(SkipHeaderRet == 0));
		    SkipHeader = FGZHeaderSkipped == TGZHeaderSkipped.gzFinished;
		    // Moves the remaining BufSize bytes, the tail of the input, to the front of Buffer and
		    // trims it to that length.
		    SBUtils.__Global.SBMove(Buffer, aBufSize - BufSize, Buffer, 0, BufSize);
		    SBUtils.__Global.SetLength(ref Buffer, BufSize);

			return SkipHeader;

		} // TElHTTPCompressedProcessor.SkipHeader
		
		/// <summary>
		/// FFinalized starts true so Reset and Destroy do not finalize a context that was never
		/// initialized.
		/// </summary>
		public TElHTTPCompressedProcessor() : base()
		{
			FInitialized = false;
			FFinalized = true;
		} // TElHTTPCompressedProcessor.Create
		
		public override void
		Destroy()
		{
			TElHTTPCompressedProcessor processor = this;
		    byte[] B = null;
		    // Reset finalizes any open context first; exceptions from finalization then go through
		    // DefaultExceptionHandler and are rethrown only when it returns true.
		    processor.Reset();

		    try
		    {
		    	if (FInitialized)
		    	{
		    		FInitialized = false;
		    		if ( ! FFinalized )
		    		{
		    			if (FIsEncoder)
		    			{
		    				// A scratch buffer for the final compressed output, which is discarded
		    				// here.
		    				uint aLen = 65535;
		    				SBUtils.__Global.SetLength(ref B, (int)aLen);
		    				SBZlib.__Global.FinalizeCompressionEx(ref FCtx, ref B, ref aLen);
		    			}
		    			else
		    			{
		    				SBZUncompressUnit.__Global.inflateEnd(ref FZLibStream);
		    			}
					}
				}
			}
		    catch (System.Exception E)
		    {
		    	if (SBUtils.__Global.DefaultExceptionHandler(E))
		    	{
		    		throw;
		    	}
			}

		    SBUtils.__Global.ReleaseArray(ref FGZBuffer);
		    SBUtils.__Global.ReleaseArray(ref FZLibBuffer);

		    base.Destroy();
		} // TElHTTPCompressedProcessor.Destroy
		
		/// <summary>
		/// Reads CompressionLevel and Gzipped state, so those must be set beforehand. The decoder
		/// uses windowBits -15, which in zlib means a raw deflate stream with no zlib header or
		/// trailer; the gzip header is removed by SkipHeader instead.
		/// </summary>
		public override void 
		Initialize(bool AsEncoder)
		{
			TElHTTPCompressedProcessor processor = this;
		    if ( FInitialized )
		    	processor.Reset();
		    FIsEncoder = AsEncoder;
		    FGZHeaderSkipped = TGZHeaderSkipped.gzNone;
		    SBUtils.__Global.SetLength(ref FZLibBuffer, 0);
		    SBUtils.__Global.SetLength(ref FGZBuffer, 0);
		    if (FIsEncoder)
		    {
		    	SBZlib.__Global.InitializeCompressionEx(ref FCtx, FCompLevel, 15);
		    	FFirstCall = true;
		    	FCRC32Res = 0xFFFFFFFF;
		    	FSize = 0;
			}
		    else
		    {
		    	FZLibStream = new SBZCommonUnit.TZStreamRec();
		    	SBZUncompressUnit.__Global.inflateInit2_(ref FZLibStream, -15, SBZCommonUnit.__Global.zlibVersion());
			}
		    FInitialized = true;
		    FFinalized = false;
		} // TElHTTPCompressedProcessor.Initialize
		
		/// <summary>
		/// Clears all buffered and gzip state and finalizes an open context at most once, guarded
		/// by FFinalized. It leaves FInitialized false, so Initialize must run again before further
		/// coding.
		/// </summary>
		public void Reset()
		{
		    byte[] B = null;
		    SBUtils.__Global.SetLength(ref FGZBuffer, 0);
		    SBUtils.__Global.SetLength(ref FZLibBuffer, 0);
		    SBUtils.__Global.SetLength(ref FHeader, 0);
		    FGZipped = false;
		    FDeflated = false;
		    FGZHeaderSkipped = TGZHeaderSkipped.gzNone;
		    FGZSkipBytes = 0;
		    FFirstCall = true;
		    FCRC32Res = 0xFFFFFFFF;
		    FSize = 0;
		    if (FInitialized)
		    {
		    	FInitialized = false;
		    	if ( ! FFinalized )
		    	{
		    		if (FIsEncoder)
		    		{
		    			uint aLen = 65535;
		    			SBUtils.__Global.SetLength(ref B, (int)aLen);
		    			SBZlib.__Global.FinalizeCompressionEx(ref FCtx, ref B, ref aLen);
					}
		    		else
		    		{
		    			SBZUncompressUnit.__Global.inflateEnd(ref FZLibStream);

					}
		    		FFinalized = true;
				}
			}

		    return;

		} // TElHTTPCompressedProcessor.Reset
		
		/// <summary>
		/// Unlike the chunked decoder, leftover input is kept internally in FHeader, FGZBuffer or
		/// FZLibBuffer, so Processed is always Size. While input is being held, an empty array is
		/// returned.
		/// </summary>
		public override byte[] DecodeData(byte[] Buffer, int Position, int Size, ref int Processed, ref bool EndReached)
		{
			TElHTTPCompressedProcessor processor = this;
		    byte[] DecodeData = null;
			int TempSize = 0;
			int Res = 0;
			byte[] B = null;
		    byte[] Result = SBUtils.__Global.EmptyArray();



		    Processed = 0;
		    if ( ! EndReached )
		    	EndReached = false;
		    byte[] Temp = SBStrUtils.__Global.SBCopy(Buffer, Position, Size);
		    // Example: a first call with 4 bytes is held in FHeader; a second with 7 makes 11,
		    // which is at least 10, so both are joined and parsed together.
		    if (( FGZipped ) && (Size + (FHeader?.Length ?? 0)) < 10 && FGZHeaderSkipped == TGZHeaderSkipped.gzNone)
		    {
		    	FHeader = SBUtils.__Global.SBConcatArrays(FHeader, Temp);
		    	return Result;
		    }
		    if (( FGZipped ) && (FHeader?.Length ?? 0) > 0)
		    {
		    	Temp = SBUtils.__Global.SBConcatArrays(FHeader, Temp);
		    	SBUtils.__Global.SetLength(ref FHeader, 0);
		    }
		    // False means the gzip header is still incomplete, so there is nothing to inflate yet.
		    if ((FGZipped) && !processor.SkipHeader(ref Temp))
		    {
		    	return Result;
		    }
		    if ((Temp?.Length ?? 0) == 0)
		    {
		    	return Result;
		    }
		    SBUtils.__Global.SetLength(ref Result, 0);
		    TempSize = FZLibBuffer?.Length ?? 0;
		    SBUtils.__Global.SetLength(ref FZLibBuffer, ((FZLibBuffer)?.Length ?? 0) + (Temp.Length));
		    SBUtils.__Global.SBMove(Temp, 0, FZLibBuffer, TempSize, Temp.Length);
		    // Output is produced in blocks of 131072 bytes.
		    int BlockSize = 64 * 2048;
		    SBUtils.__Global.SetLength(ref B, BlockSize);

		    FZLibStream.next_in = FZLibBuffer;
		    FZLibStream.next_in_index = 0;
		    FZLibStream.avail_in = FZLibBuffer?.Length ?? 0;
			FZLibStream.next_out = B;
		    FZLibStream.next_out_index = 0;
		    FZLibStream.avail_out = BlockSize;
		    do
		    {
		    	// Flush mode 2 is zlib's Z_SYNC_FLUSH. Result 0 is Z_OK and 1 is Z_STREAM_END.
		    	Res = SBZUncompressUnit.__Global.inflate(ref FZLibStream, 2);
		    	if ( Res == 0 || Res == 1 )
		    	{
		    		// Appends the bytes produced in this round, B.Length - avail_out.
		    		if ( FZLibStream.avail_out < (B?.Length ?? 0) )
		    		{
		    			TempSize = Result?.Length ?? 0;
		    			SBUtils.__Global.SetLength(ref Result, TempSize + (B?.Length ?? 0) - FZLibStream.avail_out);
		    			SBUtils.__Global.SBMove(B, 0, Result, TempSize, (B?.Length ?? 0) - FZLibStream.avail_out);
		    		}
		    	}
		    	// Unconsumed input is moved to the front of FZLibBuffer, both for the next round
		    	// and for the next call.
		    	if ( FZLibStream.avail_in > 0 )
		    	{
		    		SBUtils.__Global.SBMove(FZLibBuffer, (FZLibBuffer?.Length ?? 0) - FZLibStream.avail_in, FZLibBuffer, 0, FZLibStream.avail_in);
		    		SBUtils.__Global.SetLength(ref FZLibBuffer, FZLibStream.avail_in);

		    	}
		    	else
		    		SBUtils.__Global.SetLength(ref FZLibBuffer, 0);
		    	if (Res == 0)
		    		if (FZLibStream.avail_in > 0)
		    		{
		    			FZLibStream.next_out = B;
		    			FZLibStream.avail_out = BlockSize;
	    				FZLibStream.next_out_index = 0;
				    	FZLibStream.next_in = FZLibBuffer;
				    	FZLibStream.next_in_index = 0;
		    		}
		    		else
		    			SBUtils.__Global.SetLength(ref FZLibBuffer, 0);

		    } while (!(Res == 0 ? FZLibStream.avail_in == 0 : true));
		    SBUtils.__Global.ReleaseArray(ref B);
		    SBUtils.__Global.ReleaseArray(ref Temp);
		    // Any result other than Z_OK or Z_STREAM_END is reported as a compression error.
		    if (Res != 0 && !(Res == 1))
			    throw new EElHTTPSCompressionError(100357, "Cannot inflate compressed data.");
		    if (!EndReached)
		    	EndReached = Res == 1;
		    Processed = Size;

		    DecodeData = Result;
		    
		    return DecodeData;
		} // TElHTTPCompressedProcessor.DecodeData
		
		/// <summary>
		/// Has three cases: data is compressed, with a gzip header prepended on the first call;
		/// Size 0 after data finalizes the stream and appends the gzip trailer; Size 0 before any
		/// data emits only the gzip header, or null when not gzipped.
		/// </summary>
		public override byte[] EncodeData(byte[] Buffer, int Position, int Size)
		{
			TElHTTPCompressedProcessor processor = this;
			byte[] EncodeData = null;
			byte[] CompBuf = null;
			uint newSize;
		    byte[] B = SBUtils.__Global.EmptyArray();



		    if (Size == 0)
		    {
		    	if (!FFirstCall)
		    	{
				    byte[] BTemp;
		    	    newSize = 65535;
		    		SBUtils.__Global.SetLength(ref EncodeData, (int)newSize);
		    		// newSize goes in as the buffer capacity and comes back as the byte count
		    		// written, which the next SetLength trims to.
		    		SBZlib.__Global.FinalizeCompressionEx(ref FCtx, ref EncodeData, ref newSize);


		    		FFinalized = true;
		    		SBUtils.__Global.SetLength(ref EncodeData, (int)newSize);
				    if (FGZipped)
				    {
				    	// The register starts at 0xFFFFFFFF and is complemented once here, the
				    	// standard CRC-32 pre- and post-conditioning. CRC and length follow, 4
				    	// bytes each, in BitConverter byte order.
				    	FCRC32Res = ~FCRC32Res;
				    	SBUtils.__Global.SetLength(ref EncodeData, (int)newSize + 8);
				    	BTemp = System.BitConverter.GetBytes(FCRC32Res);
				    	SBUtils.__Global.SBMove(BTemp, 0, EncodeData, (int)newSize, 4);
				    	BTemp = System.BitConverter.GetBytes(FSize);
				    	SBUtils.__Global.SBMove(BTemp, 0, EncodeData, (int)newSize + 4, 4);
			    	}
				}
		    	else if (FGZipped)
		    	{
		    	    SBUtils.__Global.SetLength(ref EncodeData, 10);

		    	    // Fixed 10-byte gzip header: magic 31 139, method 8 (deflate), no flags, zero
		    	    // time, zero extra flags, and OS 0xFF (unknown).
		    	    EncodeData[0] = 31;
		    	    EncodeData[1] = 139;
		    	    EncodeData[2] = 8;
		    	    EncodeData[3] = 0;
		    	    EncodeData[4] = 0;
		    	    EncodeData[5] = 0;
		    	    EncodeData[6] = 0;
		    	    EncodeData[7] = 0;
		    	    EncodeData[8] = 0;
		    	    EncodeData[9] = 0xFF;
		    	    FFirstCall = false;
				}
			}
		    else
		    {
		    	B = SBStrUtils.__Global.SBCopy(Buffer, Position, Size);
		    	if ((B?.Length ?? 0) == 0)
		    	{
		    		return EncodeData;
		    	}

		    	SBUtils.__Global.SetLength(ref EncodeData, 0);
		    	if (FGZipped)
		    	{
		    		// CRC and size cover the uncompressed input, as the gzip trailer requires.
		    		FCRC32Res = SBCRC.__Global.CRC32(B, 0, B?.Length ?? 0, FCRC32Res);
		    		FSize = FSize + (uint)(B?.Length ?? 0);
		    		if (FFirstCall)
		    		{
		    		    SBUtils.__Global.SetLength(ref EncodeData, 10);

		    		    EncodeData[0] = 31;
		    		    EncodeData[1] = 139;
		    		    EncodeData[2] = 8;
		    		    EncodeData[3] = 0;
		    		    EncodeData[4] = 0;
		    		    EncodeData[5] = 0;
		    		    EncodeData[6] = 0;
		    		    EncodeData[7] = 0;
		    		    EncodeData[8] = 0;
		    		    EncodeData[9] = 0xFF;
		    		    FFirstCall = false;
					}
		    		
		    	}
		    	// Example: 65536 input bytes give 65536 + 16 + 4 + 11 = 65567, headroom above the
		    	// input size. Compress then returns the real length in newSize.
		    	newSize = (uint)processor.GetCompressedBufferSize(B?.Length ?? 0);
		    	SBUtils.__Global.SetLength(ref CompBuf, (int)newSize);

		    	SBZlib.__Global.Compress(ref FCtx, B, (uint)(B?.Length ?? 0), ref CompBuf, ref newSize);
		    	int TempSize = EncodeData?.Length ?? 0;
		    	SBUtils.__Global.SetLength(ref EncodeData, TempSize + (int)newSize);

		    	SBUtils.__Global.SBMove(CompBuf, 0, EncodeData, TempSize, (int)newSize);
		    	FFirstCall = false;
			}
		    SBUtils.__Global.ReleaseArrays(ref B, ref CompBuf);
		    
		    return EncodeData;
		    
		} // TElHTTPCompressedProcessor.EncodeData
		
		public bool Deflated
		{
			get
			{
		        return FDeflated;
			} // TElHTTPCompressedProcessor.get_Deflated
			set
			{
		        FDeflated = value;
		    } // TElHTTPCompressedProcessor.set_Deflated
		}
		
		public bool Gzipped
		{
			get
			{
		        return FGZipped;
			} // TElHTTPCompressedProcessor.get_Gzipped
			set
			{
		        FGZipped = value;
		    } // TElHTTPCompressedProcessor.set_Gzipped
		}
		
		/// <summary>
		/// Read only by Initialize for an encoder, so a change takes effect on the next Initialize.
		/// </summary>
		public int CompressionLevel
		{
			get
			{
		        return FCompLevel;
			} // TElHTTPCompressedProcessor.get_CompressionLevel
			set
			{
		        FCompLevel = value;
		    } // TElHTTPCompressedProcessor.set_CompressionLevel
		}
		
		/// <summary>
		/// Input size plus 1/4096 and 1/16384 of it plus 11; for 4096 bytes this is 4096 + 1 + 0 +
		/// 11 = 4108.
		/// </summary>
		private int GetCompressedBufferSize(int Sz)
		{
		    int size = 0;
		    size = Sz + (Sz >> 12) + (Sz >> 14) + 11;
		    return size;
		}
    }
}
