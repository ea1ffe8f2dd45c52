/*
 * Defines the COM-facing contract of the hosted control. It covers visibility, colours, connection
 * credentials, content selection, skin, active tab page, edit and export flags, and a filter id.
 * Each member is bound to a fixed DispId that late-bound callers use.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using Lorlarex.InteropUC;

namespace InteropUC
{
    [Guid("bc2946e9-de31-43e2-96c0-2812332eb19f")]
    public interface IInteropUserControl
    {
        [DispId(1)]
        bool Visible { get; set; }

        [DispId(2)]
        bool Enabled { get; set; }

        /// <summary>
        /// Colours cross the interface as plain integers, not Color values.
        /// </summary>
        [DispId(3)]
        int ForegroundColor { get; set; }

        [DispId(4)]
        int BackgroundColor { get; set; }

        [DispId(5)]
        Image BackgroundImage { get; set; }

        [DispId(6)]
        void Refresh();

        /// <summary>
        /// The accessors repeat the property's DispId, so the getter and setter dispatch under the
        /// same number as the property.
        /// </summary>
        [DispId(7)]
        string UserName { [DispId(7)] get; [DispId(7)] set; }

        [DispId(8)]
        string Password { [DispId(8)] get; [DispId(8)] set; }

        [DispId(9)]
        string Server { [DispId(9)] get; [DispId(9)] set; }

        [DispId(10)]
        string Database { [DispId(10)] get; [DispId(10)] set; }

        [DispId(11)]
        ContentType ContentType { [DispId(11)] get; [DispId(11)] set; }

        [DispId(12)]
        string Skin { [DispId(12)] get; [DispId(12)] set; }

        [DispId(13)]
        int SelectedTabPage { [DispId(13)] get; [DispId(13)] set; }

        [DispId(14)]
        bool EditState { get; set; }

        [DispId(15)]
        bool ExportEnabled { get; set; }
        [DispId(16)]
        int FilterID { [DispId(16)] get; [DispId(16)] set; }

    }
}
