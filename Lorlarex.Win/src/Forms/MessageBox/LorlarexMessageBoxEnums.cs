namespace Lorlarex.Win.Forms.MessageBox
{
    public enum LorlarexMessageBoxButtons
    {
        OK,
        OKCancel,
        YesNo,
        YesCancel,
        YesNoCancel,
        YesCopy
    }

    /// <summary>The icon of a message box; kinds it does not draw show no icon.</summary>
    public enum LorlarexMessageBoxIcon
    {
        None,
        Error,
        Exclamation,
        Information,
        Question,
        Warning,
        Asterisk
    }

    /// <summary>The register a partner comparison comes from.</summary>
    public enum PartnerFormType
    {
        Lursoft,
        Firmas
    }
}
