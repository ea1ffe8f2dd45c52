/*
 * A DevExpress DateEdit variant that shows a clear button in its drop-down and gives that button
 * its own caption. The editor and its repository item are registered under a shared name,
 * "LorlarexDateEdit", in the DevExpress editor registry. The two types are paired through that
 * name and through the Properties cast, and both static constructors call the registration.
 */
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.Utils;


namespace Lorlarex.Win.CustomControls
{
    public class LorlarexDateEdit : DateEdit
    {
        static LorlarexDateEdit()
        {
            // Registering in the static constructor puts the editor type in EditorRegistrationInfo
            // before any instance is created.
            RepositoryItemLorlarexDateEdit.RegisterLorlarexDateEdit();
        }

        public LorlarexDateEdit() : base()
        {
            // ShowClear makes the popup calendar show the clear button whose caption
            // CreatePopupForm sets.
            this.Properties.ShowClear = true;

        }

        public override string EditorTypeName
        {
            get { return RepositoryItemLorlarexDateEdit.LorlarexDateEditName; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLorlarexDateEdit Properties
        {
            // The cast holds because the registry pairs this editor with
            // RepositoryItemLorlarexDateEdit.
            get { return (RepositoryItemLorlarexDateEdit)base.Properties; }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            // IsVistaDisplayModeInternal always returns false, so this branch is never taken and
            // the popup is always cast to PopupDateEditForm.
            if (this.Properties.IsVistaDisplayModeInternal)
                return base.CreatePopupForm();
            PopupDateEditForm popupBaseForm = (PopupDateEditForm)base.CreatePopupForm();

            // EllipsisCharacter trimming cuts a caption that does not fit the button and ends it
            // with an ellipsis.
            popupBaseForm.Calendar.ClearButton.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
            popupBaseForm.Calendar.ClearButton.Text = "Notīrīt";
            return popupBaseForm;
        }
    }

    [UserRepositoryItem("RegisterLorlarexDateEdit")]
    public class RepositoryItemLorlarexDateEdit : RepositoryItemDateEdit
    {
        /// <summary>
        /// This name must match EditorTypeName on both classes, because the registry uses it to
        /// pair the editor with this repository item.
        /// </summary>
        public const string LorlarexDateEditName = "LorlarexDateEdit";
        static RepositoryItemLorlarexDateEdit()
        {
            RegisterLorlarexDateEdit();
        }

        public RepositoryItemLorlarexDateEdit() : base()
        {
            
        }

        public override string EditorTypeName
        {
            get { return RepositoryItemLorlarexDateEdit.LorlarexDateEditName; }
        }

        public static void RegisterLorlarexDateEdit()
        {
            // The editor reuses the stock DateEditViewInfo and ButtonEditPainter, so it is drawn
            // like a plain DateEdit.
            EditorRegistrationInfo.Default.Editors.Add(
                new EditorClassInfo(LorlarexDateEditName, typeof(LorlarexDateEdit),
                                      typeof(RepositoryItemLorlarexDateEdit),
                                      typeof(DateEditViewInfo),
                                      new ButtonEditPainter(), true));
        }



        /// <summary>
        /// Always false, so the Vista-style popup is never used by LorlarexDateEdit.
        /// </summary>
        internal bool IsVistaDisplayModeInternal
        {
            get
            {
                return false;
            }
        }
    }


}
