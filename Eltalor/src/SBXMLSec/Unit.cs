/*
 * Declares an empty internal class that inherits every static member of __Global.
 */
using SBXMLSec;

namespace SBXMLSec
{
	internal class Unit : __Global
	{
	}
}
