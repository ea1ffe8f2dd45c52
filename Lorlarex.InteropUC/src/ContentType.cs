/*
 * Lists the content kinds a caller can select; the explicit numbers keep the values fixed for
 * interop callers.
 */
namespace Lorlarex.InteropUC
{
    public enum ContentType
    {
        VatDeclaration = 0,
        VatSpecification = 1,
        ccFilterSpecification = 2,
        ccSectionClassificatorSpecification = 3,
    }
}
