/*
 * Constants used when building a self-extracting PGP executable from a stub file. They cover
 * numeric error codes with matching message texts, Windows PE header values that the stub's
 * headers are compared against, and the name and marker bytes for an added section. Each message
 * that reports a bad header value takes that value as the first format argument.
 */
#region Using directives

using System;
using SBPGPProviders;
using SBPGPUtils;
using SBPGPStreams;
using SBPGPEntities;
using SBPGPMisc;
using System.Runtime.Serialization.Formatters.Binary;
using SBPGPKeys;
using SBRingBuffer;

#endregion

namespace SBPGPSFX
{
internal static class __Global
{
	/// <summary>
	/// Maker error codes start one above SB_PGPSFX_MAKER_ERROR_BASE and rise by one, from 13553 to
	/// 13562. Each code pairs with the SErr message of the same meaning.
	/// </summary>
	public const int SB_PGPSFX_ERROR_BASE = 13312; 
	public const int SB_PGPSFX_MAKER_ERROR_BASE = 13552; 
	public const int SB_PGPSFX_NO_STUB = 13553; 
	public const int SB_PGPSFX_INVALID_DOS_SIGNATURE = 13554; 
	public const int SB_PGPSFX_INVALID_PE_SIGNATURE = 13555; 
	public const int SB_PGPSFX_INVALID_MACHINE_SPECIFIER = 13556; 
	public const int SB_PGPSFX_INVALID_CHARACTERISTICS = 13557; 
	public const int SB_PGPSFX_INVALID_OPTIONAL_SIGNATURE = 13558; 
	public const int SB_PGPSFX_INVALID_SUBSYSTEM = 13559; 
	public const int SB_PGPSFX_NO_SECTIONS = 13560; 
	public const int SB_PGPSFX_TITLE_TOO_LONG = 13561; 
	public const int SB_PGPSFX_COPYRIGHT_TOO_LONG = 13562; 
	public const string SErrNoStubStreamSpecified = "No stub stream specified"; 
	/// <summary>
	/// The {0:X4} and {0:X8} placeholders print the found value as 4 or 8 hex digits, so pass it as
	/// argument zero to string.Format.
	/// </summary>
	public const string SErrInvalidDOSSignature = "Invalid DOS signature value: 0x{0:X4} (expected 'MZ' - $5A4D)"; 
	public const string SErrInvalidPESignature = "Invalid PE signature value: 0x{0:X8} (expected 'PE\\0\\0' - $00004550)"; 
	public const string SErrInvalidMachineSpecifier = "Invalid machine specifier: 0x{0:X4} (expected x86 - $014C)"; 
	public const string SErrInvalidCharacteristics = "Invalid characteristics: 0x{0:X4} (either EXE bit is not set or DLL or driver bits are set)"; 
	public const string SErrInvalidOptionalSignature = "Invalid optional signature value: 0x{0:X4} (expected PE32 - $010B)"; 
	public const string SErrInvalidSubsystem = "Invalid subsystem specifier: 0x{0:X4} (expected Win32 GUI = 2 or Win32 Console = 3)"; 
	public const string SErrNoSections = "There must be at least one section defined"; 
	public const string SErrTitleTooLong = "Title could not be more than 255 characters length"; 
	public const string SErrCopyrightTooLong = "Copyright could not be more than 255 characters length"; 
	/// <summary>
	/// Both arrays are eight bytes long. Because they are static readonly, the references cannot
	/// change, but their elements still can.
	/// </summary>
	public static readonly byte[] SectionName = { 0x2E, 0x70, 0x67, 0x70, 0x64, 0x61, 0x74, 0x61 }; 
	public static readonly byte[] SectionMagic = { 0x53, 0x42, 0x50, 0x47, 0x50, 0x53, 0x46, 0x58 }; 
	/// <summary>
	/// Values from the Windows PE format, written in decimal. The file characteristic flags are
	/// bits tested within one field, while the subsystem values are whole values to compare
	/// against.
	/// </summary>
	internal const int IMAGE_DOS_SIGNATURE = 23117; 
	internal const int IMAGE_NT_SIGNATURE = 17744; 
	internal const int IMAGE_FILE_MACHINE_I386 = 332; 
	internal const int IMAGE_FILE_EXECUTABLE_IMAGE = 2; 
	internal const int IMAGE_FILE_SYSTEM = 0x1000; 
	internal const int IMAGE_FILE_DLL = 0x2000; 
	internal const int IMAGE_NT_OPTIONAL_HDR32_MAGIC = 267; 
	internal const int IMAGE_SUBSYSTEM_WINDOWS_GUI = 2; 
	internal const int IMAGE_SUBSYSTEM_WINDOWS_CUI = 3; 
	/// <summary>
	/// Section characteristic bits, meant to be combined with OR into one flags field.
	/// </summary>
	internal const int IMAGE_SCN_MEM_NOT_CACHED = 0x04000000;
	internal const int IMAGE_SCN_MEM_NOT_PAGED = 0x08000000;
	internal const int IMAGE_SCN_MEM_READ = 0x40000000;
} 
}
