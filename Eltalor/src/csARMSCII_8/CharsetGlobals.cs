/*
 * Holds display names for character sets, each inside its own namespace in an internal static
 * class named __Global. Every class has one S-prefixed name constant, and a few also have a
 * matching Category constant that groups the charset under a region label. The class name repeats
 * in every namespace, so callers reach a value through its namespace, as in
 * csCP1252.__Global.SCP1252. Nothing here has methods or mutable state; every value is a
 * compile-time constant.
 */
namespace csARMSCII_8 {
    
    /// <summary>
    /// Static and internal, so it cannot be instantiated and is visible only inside this assembly;
    /// bringing two of these namespaces in with using directives makes the bare name __Global
    /// ambiguous, so references must be namespace-qualified.
    /// </summary>
    internal static class __Global {
        
        /// <summary>
        /// As a const, this string is copied into each use site when that code is compiled, so a
        /// changed label takes effect only where the referencing code is rebuilt.
        /// </summary>
        internal const string SARMSCII_8 = "Armenian (ARMSCII-8)";
    }
}

namespace csAtariST {
    
    internal static class __Global {
        
        internal const string SAtariST = "AtariST";
    }
}

namespace csBigFive {
    
    internal static class __Global {
        
        internal const string SBigFive = "Chinese Traditional (Big5)";
    }
}

namespace csCP037 {
    
    internal static class __Global {
        
        internal const string SCP037 = "IBM US/Canada (IBM-037)";
    }
}

namespace csCP1006 {
    
    internal static class __Global {
        
        /// <summary>
        /// Only six classes define a Category constant: CP1006, CP1133, CP1258, CP865, CP874 and
        /// ISO_8859_11. Code that reads a category cannot assume every charset namespace has one.
        /// </summary>
        internal const string SCP1006Category = "South-West Asian";
        
        internal const string SCP1006 = "IBM AIX Pakistan (Urdu)";
    }
}

namespace csCP1131 {
    
    internal static class __Global {

        internal const string SCP1131 = "Belarusian (IBM)";
    }
}

namespace csCP1133 {
    
    internal static class __Global {

        /// <summary>
        /// This text differs from the "South-West Asian" label shared by CP1006, CP1258, CP874 and
        /// ISO_8859_11, so grouping by exact category text puts CP1133 in a group of its own.
        /// </summary>
        internal const string SCP1133Category = "Southeast Asian";

        internal const string SCP1133 = "ISO-8 Lao (IBM)";
    }
}

namespace csCP1250 {
    
    internal static class __Global {

        internal const string SCP1250 = "Central European (Windows-1250)";
    }
}

namespace csCP1251 {
    
    internal static class __Global {
        
        internal const string SCP1251 = "Cyrillic (Windows-1251)";
    }
}

namespace csCP1252 {
    
    internal static class __Global {

        internal const string SCP1252 = "Western European (Windows-1252)";
    }
}

namespace csCP1253 {
    
    internal static class __Global {
        
        internal const string SCP1253 = "Greek (Windows-1253)";
    }
}

namespace csCP1254 {
    
    internal static class __Global {
        
        internal const string SCP1254 = "Turkish (Windows-1254)";
    }
}

namespace csCP1255 {
    
    internal static class __Global {
        
        internal const string SCP1255 = "Hebrew (Windows-1255)";
    }
}

namespace csCP1256 {
    
    internal static class __Global {

        internal const string SCP1256 = "Arabic (Windows-1256)";
    }
}

namespace csCP1257 {
    
    internal static class __Global {

        internal const string SCP1257 = "Baltic (Windows-1257)";
    }
}

namespace csCP1258 {
    
    internal static class __Global {

        /// <summary>
        /// Has exactly the same text as SCP1006Category, so grouping by exact string places CP1006
        /// and CP1258 together.
        /// </summary>
        internal const string SCP1258Category = "South-West Asian";
        
        internal const string SCP1258 = "Vietnamese (Windows-1258)";
    }
}

namespace csCP424 {
    
    internal static class __Global {

        internal const string SCP424 = "IBM EBCDIC Israel (Hebrew)";
    }
}

namespace csCP437 {
    
    internal static class __Global {

        internal const string SCP437 = "United States (IBM-437)";
    }
}

namespace csCP500 {
    
    internal static class __Global {

        internal const string SCP500 = "Baltic (IBM-500)";
    }
}

namespace csCP737 {
    
    internal static class __Global {

        /// <summary>
        /// Most labels follow the form "Region (code)", and the parenthesized code keeps entries
        /// with the same region distinct; for example, the Greek labels for IBM-737, IBM-869,
        /// IBM-875, Windows-1253 and ISO-8859-7 differ only there or by an added word.
        /// </summary>
        internal const string SCP737 = "Greek (IBM-737)";
    }
}

namespace csCP775 {
    
    internal static class __Global {

        internal const string SCP775 = "Baltic (IBM-775)";
    }
}

namespace csCP850 {
    
    internal static class __Global {

        internal const string SCP850 = "Western European (IBM-850)";
    }
}

namespace csCP852 {
    
    internal static class __Global {
        
        internal const string SCP852 = "DOS Latin-2 (IBM-852)";
    }
}

namespace csCP853 {
    
    internal static class __Global {

        internal const string SCP853 = "DOS Multilingual Latin (IBM-853)";
    }
}

namespace csCP855 {
    
    internal static class __Global {
        
        internal const string SCP855 = "DOS Cyrillic (IBM-855)";
    }
}

namespace csCP856 {
    
    internal static class __Global {
        
        internal const string SCP856 = "Hebrew (IBM-856)";
    }
}

namespace csCP857 {
    
    internal static class __Global {
        
        internal const string SCP857 = "Turkish (IBM-857)";
    }
}

namespace csCP860 {
    
    internal static class __Global {

        internal const string SCP860 = "DOS Portuguese (IBM-860)";
    }
}

namespace csCP861 {
    
    internal static class __Global {
        
        internal const string SCP861 = "Icelandic (IBM-861)";
    }
}

namespace csCP862 {
    
    internal static class __Global {
        
        internal const string SCP862 = "Hebrew (IBM-862)";
    }
}

namespace csCP863 {
    
    internal static class __Global {
        
        internal const string SCP863 = "DOS Canada F (IBM-863)";
    }
}

namespace csCP864 {
    
    internal static class __Global {

        internal const string SCP864 = "DOS Arabic (IBM-864)";
    }
}

namespace csCP865 {
    
    internal static class __Global {
        
        /// <summary>
        /// No other class uses "North European" as its category, so grouping by exact category text
        /// puts CP865 in a group of one.
        /// </summary>
        internal const string SCP865Category = "North European";
        
        internal const string SCP865 = "DOS Nordic (IBM-865)";
    }
}

namespace csCP866 {
    
    internal static class __Global {
        
        internal const string SCP866 = "Cyrillic/Russian (IBM-866)";
    }
}

namespace csCP869 {
    
    internal static class __Global {
        
        internal const string SCP869 = "Greek, Modern (IBM-869)";
    }
}

namespace csCP874 {
    
    internal static class __Global {

        /// <summary>
        /// This category has the same text as SISO_8859_11Category, so CP874 and ISO_8859_11 fall
        /// into the same category group.
        /// </summary>
        internal const string SCP874Category = "South-West Asian";

        /// <summary>
        /// The label also names ISO-8859-11 and TIS-620, so only the trailing "/Windows-874"
        /// distinguishes it from the label in csISO_8859_11; code that tells the two apart should
        /// use the namespace, not the text.
        /// </summary>
        internal const string SCP874 = "Thai (ISO-8859-11/TIS-620/Windows-874)";
    }
}

namespace csCP875 {
    
    internal static class __Global {
        
        internal const string SCP875 = "Greek (IBM-875)";
    }
}

namespace csGEOSTD8 {
    
    internal static class __Global {
        
        internal const string SGEOSTD8 = "Georgian (GEOSTD8)";
    }
}

namespace csGeorgianAcademy {
    
    internal static class __Global {

        internal const string SGeorgianAcademy = "Georgian (Academy)";
    }
}

namespace csGeorgianPS {
    
    internal static class __Global {

        internal const string SGeorgianPS = "Georgian (PS)";
    }
}

namespace csHPRoman8 {
    
    internal static class __Global {

        internal const string SHPRoman8 = "HP Roman-8";
    }
}

namespace csISO_8859_10 {
    
    internal static class __Global {
        
        internal const string SISO_8859_10 = "Nordic (ISO-8859-10)";
    }
}

namespace csISO_8859_11 {
    
    internal static class __Global {

        internal const string SISO_8859_11Category = "South-West Asian";

        internal const string SISO_8859_11 = "Thai (ISO-8859-11/TIS-620)";
    }
}

namespace csISO_8859_13 {
    
    internal static class __Global {

        internal const string SISO_8859_13 = "Baltic (ISO-8859-13)";
    }
}

namespace csISO_8859_14 {
    
    internal static class __Global {
        
        internal const string SISO_8859_14 = "Celtic (ISO-8859-14)";
    }
}

namespace csISO_8859_15 {
    
    internal static class __Global {

        internal const string SISO_8859_15 = "Western European (ISO-8859-15)";
    }
}

namespace csISO_8859_16 {
    
    internal static class __Global {
        
        internal const string SISO_8859_16 = "Romanian (ISO-8859-16)";
    }
}

namespace csISO_8859_2 {
    
    internal static class __Global {

        internal const string SISO_8859_2 = "Central European (ISO-8859-2)";
    }
}

namespace csISO_8859_3 {
    
    internal static class __Global {
        
        internal const string SISO_8859_3 = "South European (ISO-8859-3)";
    }
}

namespace csISO_8859_4 {
    
    internal static class __Global {

        internal const string SISO_8859_4 = "Baltic (ISO-8859-4)";
    }
}

namespace csISO_8859_5 {
    
    internal static class __Global {

        internal const string SISO_8859_5 = "Cyrillic (ISO-8859-5)";
    }
}

namespace csISO_8859_6 {
    
    internal static class __Global {

        internal const string SISO_8859_6 = "Arabic (ISO-8859-6)";
    }
}

namespace csISO_8859_7 {
    
    internal static class __Global {

        internal const string SISO_8859_7 = "Greek (ISO-8859-7)";
    }
}

namespace csISO_8859_8 {
    
    internal static class __Global {
        
        /// <summary>
        /// The "-Visual" suffix here and the "-Logical" suffix in csISO_8859_8i are what keep these
        /// two labels apart, because both otherwise start with Hebrew and name ISO-8859-8.
        /// </summary>
        internal const string SISO_8859_8 = "Hebrew-Visual (ISO-8859-8)";
    }
}

namespace csISO_8859_8i {
    
    internal static class __Global {
        
        internal const string SISO_8859_8i = "Hebrew-Logical (ISO-8859-8-i)";
    }
}

namespace csISO_8859_9 {
    
    internal static class __Global {
   
        /// <summary>
        /// This Turkish label and the one in csCP1254 share the region word and differ only in the
        /// parenthesized code, so a list sorted by label shows them next to each other, told apart
        /// only by that code.
        /// </summary>
        internal const string SISO_8859_9 = "Turkish (ISO-8859-9)";
    }
}
