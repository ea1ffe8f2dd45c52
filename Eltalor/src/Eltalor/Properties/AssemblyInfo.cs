using System.Runtime.CompilerServices;

// The local Div service stand-in (stubs/Services/Div) implements the internal service contract
// Reference.UnifiedServiceInterface with the same message contract classes.
[assembly: InternalsVisibleTo("DivStandIn")]
