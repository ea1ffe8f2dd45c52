/*
 * Stores edits made in the filter tree of the VAT specification control as filter lines. The
 * caption of the edited node's parent heading decides how the value is read: as a number, a region
 * byte, a string, or a dimension object. An edit on a heading's last child is passed to the
 * draft-filter stored procedure as a new line, and then the specification grid is cleared and
 * RunWorker reloads it for the declaration row focused in ucDeclarationList. An edit on any other
 * child updates the filter line with the same filter, field and line IDs and saves it through
 * dataConn. A second handler keeps the editor from opening on the heading rows.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Lorlarex.Data;
using Lorlarex.Win.Forms.MessageBox;
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace Lorlarex.InteropUC.Content
{
	internal partial class ccVatSpecification : XtraUserControl
	{
		/// <summary>
		/// Runs after a tree cell value changes. A parent caption that matches no case falls
		/// through the switch and nothing is stored. Any exception, such as a failed unboxing cast
		/// or a missing parent node, ends up in the catch block below.
		/// </summary>
		private void tlSimple_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			bool flag = e != null;
			if (flag)
			{
				try
				{
					int? fieldID;
					int? filterID;
					int? lineID = 0;
					string text = e.Node.ParentNode.GetValue(0).ToString();
					switch (text)
					{
						case "Dokumenta tips":
						case "Dokumenta valūta":
						case "Dokumenta grupa":
						case "Partneris":
						case "Kontējuma valūta":
						case "Juridiska p/fiziska p/darbinieks":
						case "Budžeta pozīcijas kods":
						case "Budžeta pozīcijas nosaukums":
						case "Partnera nodokļu maksātāja statuss":
						case "PVN likme":
						case "Partnera tips":
						{
							// Child nodes may leave the field and filter IDs empty; in that case
							// the heading's columns 1 and 2 supply them.
							fieldID = (int?)(e.Node.GetValue(1) ?? e.Node.ParentNode.GetValue(1));
							filterID = (int?)(e.Node.GetValue(2) ?? e.Node.ParentNode.GetValue(2));
							int? nodeValue = (int?)e.Node.GetValue(0);
							// Numeric choices are stored in the double field floValue1, so the int
							// is widened; for example, 7 becomes 7.0.
							double? floValue = nodeValue;
							string caption = e.Node.GetDisplayText(0).ToString();
							// A child with no next sibling is the heading's last child. It is
							// added as a new draft line instead of updating an existing one.
							if (e.Node.NextNode == null)
							{
								dataConn.spj_Filter2_AddDataLineToDraftFilter(filterID, fieldID, null, null, floValue, null, null, null, caption);
								ucSpecification.gcBaneded.DataSource = null;
								RunWorker((repVATdeclarationField)ucDeclarationList.gvSimple.GetRow(ucDeclarationList.gvSimple.FocusedRowHandle));
								break;
							}
							// An empty column 3 gives line ID 0, which becomes the key in the
							// lookup below.
							lineID = (int?)(e.Node.GetValue(3) ?? 0);
							// Existence is checked in dataConn.tjdFilterLine, but the value is
							// written to the matching entry in bFilterList. When no line exists,
							// SaveChanges still runs and the grid is not reloaded.
							bool exists = (from f in dataConn.tjdFilterLine
							where f.FieldID == fieldID && f.LineID == (long?)lineID && f.FilterID == filterID
							select f).FirstOrDefault<tjdFilterLine>() != null;
							if (exists)
							{
								(from f in bFilterList
								where f.FieldID == fieldID && f.LineID == (long?)lineID && f.FilterID == filterID
								select f).FirstOrDefault<tjdFilterLine>().floValue1 = floValue;
							}
							dataConn.SaveChanges();
							break;
						}
						case "Partnera PVN valsts reģions":
						case "Uzņēmuma PVN valsts reģions":
						{
							fieldID = (int?)(e.Node.GetValue(1) ?? e.Node.ParentNode.GetValue(1));
							filterID = (int?)(e.Node.GetValue(2) ?? e.Node.ParentNode.GetValue(2));
							// Region values are unboxed as byte?, so column 0 must hold a boxed
							// byte or null; any other type throws and the catch block handles it.
							byte? regionValue = (byte?)e.Node.GetValue(0);
							string caption = e.Node.GetDisplayText(0);
							lineID = (int?)(e.Node.GetValue(3) ?? 0);
							if (e.Node.NextNode == null)
							{
								dataConn.spj_Filter2_AddDataLineToDraftFilter(filterID, fieldID, null, null, regionValue, null, null, null, caption);
								ucSpecification.gcBaneded.DataSource = null;
								RunWorker((repVATdeclarationField)ucDeclarationList.gvSimple.GetRow(ucDeclarationList.gvSimple.FocusedRowHandle));
								break;
							}
							// Region lines are found by filter, field, line ID and LineType 2, so
							// only the edited line for the field is changed.
							tjdFilterLine filterLine = (from p in dataConn.tjdFilterLine
							where p.FilterID == filterID && p.FieldID == fieldID && p.LineID == (long?)lineID && p.LineType == 2
							select p).FirstOrDefault<tjdFilterLine>();
							// Both the value and the display caption are written to the line with
							// LineType 2 before the single save.
							filterLine.floValue1 = regionValue;
							(from p in dataConn.tjdFilterLine
							where p.FilterID == filterID && p.FieldID == fieldID && p.LineID == (long?)lineID && p.LineType == 2
							select p).FirstOrDefault<tjdFilterLine>().ValueCaption = caption;
							dataConn.SaveChanges();
							ucSpecification.gcBaneded.DataSource = null;
							// This branch reloads the specification grid and shows the progress
							// bar after an update, which the numeric and string branches do not
							// do.
							startProgressBar();
							RunWorker((repVATdeclarationField)ucDeclarationList.gvSimple.GetRow(ucDeclarationList.gvSimple.FocusedRowHandle));
							break;
						}
						case "Uzņēmuma PVN valsts":
						case "Partnera PVN valsts":
						case "Partnera reģ.nr./pers.kods":
						case "Partnera kods":
						case "Partnera teritoriālais kods":
						case "Dokumenta reģistrācijas numurs":
						case "SIA, AS, IU, ...":
						{
							if (e.Node.NextNode == null)
							{
								fieldID = (int?)(e.Node.GetValue(1) ?? e.Node.ParentNode.GetValue(1));
								filterID = (int?)(e.Node.GetValue(2) ?? e.Node.ParentNode.GetValue(2));
								lineID = (int?)(e.Node.GetValue(3) ?? 0);
								// The text of column 0 is passed both as the string value and as
								// the caption of the new line.
								dataConn.spj_Filter2_AddDataLineToDraftFilter(filterID, fieldID, e.Node.GetValue(0).ToString(), null, null, null, null, null, e.Node.GetValue(0).ToString());
								ucSpecification.gcBaneded.DataSource = null;
								RunWorker((repVATdeclarationField)ucDeclarationList.gvSimple.GetRow(ucDeclarationList.gvSimple.FocusedRowHandle));
								break;
							}
							// For existing rows the IDs come from the bound data record as list
							// items 1 to 3. The line ID falls back to the parent's column 3 here,
							// not to 0.
							IList list = (IList)ucFilter.tlSimple.GetDataRecordByNode(e.Node);
							fieldID = (int?)(list[1] ?? e.Node.ParentNode.GetValue(1));
							filterID = (int?)(list[2] ?? e.Node.ParentNode.GetValue(2));
							lineID = (int?)(list[3] ?? e.Node.ParentNode.GetValue(3));
							bool exists = (from f in dataConn.tjdFilterLine
							where f.FieldID == fieldID && f.LineID == (long?)lineID && f.FilterID == filterID
							select f).FirstOrDefault<tjdFilterLine>() != null;
							// When no stored line matches, the edit is dropped without saving.
							if (!exists)
							{
								break;
							}
							(from f in bFilterList
							where f.FieldID == fieldID && f.LineID == (long?)lineID && f.FilterID == filterID
							select f).FirstOrDefault<tjdFilterLine>().strValue1 = e.Node.GetValue(0).ToString();
							(from f in bFilterList
							where f.FieldID == fieldID && f.LineID == (long?)lineID && f.FilterID == filterID
							select f).FirstOrDefault<tjdFilterLine>().LineType = 2;
							// The value and LineType 2 are set on the same bFilterList entry
							// before this save.
							dataConn.SaveChanges();
							break;
						}
						case "Dimensija (kontējuma)":
						{
							if (e.Node.NextNode == null)
							{
								fieldID = (int?)(e.Node.GetValue(1) ?? e.Node.ParentNode.GetValue(1));
								filterID = (int?)(e.Node.GetValue(2) ?? e.Node.ParentNode.GetValue(2));
								lineID = (int?)(e.Node.GetValue(3) ?? 0);
								// Column 4 holds an object whose strValue1, strValue2 and
								// floValue1 properties are read by reflection. Null strings become
								// empty strings, and floValue1 must be a double or null for the
								// cast to succeed.
								object value = e.Node.GetValue(4);
								Type type = value.GetType();
								string text3 = ((type.GetProperty("strValue1").GetValue(value, null) != null) ? type.GetProperty("strValue1").GetValue(value, null).ToString() : "");
								string text4 = ((type.GetProperty("strValue2").GetValue(value, null) == null) ? "" : type.GetProperty("strValue2").GetValue(value, null).ToString());
								double? floValue = (double?)type.GetProperty("floValue1").GetValue(value, null);
								// The caption of the new line is the raw text of column 0, not its
								// display text.
								dataConn.spj_Filter2_AddDataLineToDraftFilter(filterID, fieldID, text3, text4, floValue, null, null, null, e.Node.GetValue(0).ToString());
								ucSpecification.gcBaneded.DataSource = null;
								startProgressBar();
								RunWorker((repVATdeclarationField)ucDeclarationList.gvSimple.GetRow(ucDeclarationList.gvSimple.FocusedRowHandle));
							}
							else
							{
								TreeListNode node = e.Node;
								// The node indexer reads the same columns as GetValue, falling
								// back to the parent when a column is empty.
								fieldID = (int?)(node[1] ?? e.Node.ParentNode.GetValue(1));
								filterID = (int?)(node[2] ?? e.Node.ParentNode.GetValue(2));
								lineID = (int?)(node[3] ?? e.Node.ParentNode.GetValue(3));
								object value = node.GetValue(4);
								Type type = value.GetType();
								string text3 = ((type.GetProperty("strValue1").GetValue(value, null) != null) ? type.GetProperty("strValue1").GetValue(value, null).ToString() : "");
								string text4 = ((type.GetProperty("strValue2").GetValue(value, null) == null) ? "" : type.GetProperty("strValue2").GetValue(value, null).ToString());
								double? floValue = (double?)type.GetProperty("floValue1").GetValue(value, null);
								string text5 = e.Node.GetDisplayText(0);
								bool exists = (from f in dataConn.tjdFilterLine
								where f.FieldID == fieldID && f.LineID == (long?)lineID && f.FilterID == filterID
								select f).FirstOrDefault<tjdFilterLine>() != null;
								if (exists)
								{
									(from f in bFilterList
									where f.FieldID == fieldID && f.LineID == (long?)lineID && f.FilterID == filterID
									select f).FirstOrDefault<tjdFilterLine>().strValue1 = text3;
									(from f in bFilterList
									where f.FieldID == fieldID && f.LineID == (long?)lineID && f.FilterID == filterID
									select f).FirstOrDefault<tjdFilterLine>().strValue2 = text4;
									(from f in bFilterList
									where f.FieldID == fieldID && f.LineID == (long?)lineID && f.FilterID == filterID
									select f).FirstOrDefault<tjdFilterLine>().floValue1 = floValue;
									(from f in bFilterList
									where f.FieldID == fieldID && f.LineID == (long?)lineID && f.FilterID == filterID
									select f).FirstOrDefault<tjdFilterLine>().ValueCaption = text5;
									// The dimension update saves only when the line exists, and
									// the grid is not reloaded afterwards.
									dataConn.SaveChanges();
								}
							}
							break;
						}
					}
				}
				catch (Exception ex)
				{
					// An inner exception whose message contains "Pretrunīgi" gets a warning box
					// and an error mark on the edited column. Every other failure gets the general
					// message and its own column error.
					bool flag34 = ex.InnerException != null && ex.InnerException.Message.Contains("Pretrunīgi");
					if (flag34)
					{
						LorlarexMessageBox.Show("Pretrunīgi nosacījumi!", "Brīdinājums!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Exclamation);
						ucFilter.tlSimple.SetColumnError(e.Column, "Pretrunīgi nosacījumi!");
					}
					else
					{
						LorlarexMessageBox.Show("Neizdevās noglabāt ievadītos datus, lūdzu, mēģiniet atjaunot sarakstu un ievadīt datus no jauna!", "Sistēmas kļūda!", LorlarexMessageBoxButtons.OK, LorlarexMessageBoxIcon.Exclamation);
						ucFilter.tlSimple.SetColumnError(e.Column, "Sistēmas kļūda, nepieciešams atjaunot datus!");
					}
				}
			}
		}

		/// <summary>
		/// Cancels in-place editing when the focused node's column 0 holds one of the 21 heading
		/// captions that the value handler switches on, so only their child rows can be edited. A
		/// node with an empty column 0 stays editable.
		/// </summary>
		private void tlSimple_ShowingEditor(object sender, CancelEventArgs e)
		{
			bool flag = e != null && ucFilter.tlSimple.FocusedNode.GetValue(0) != null;
			if (flag)
			{
				string a = ucFilter.tlSimple.FocusedNode.GetValue(0).ToString();
				switch (a)
				{
					case "Dokumenta tips":
					case "Dokumenta valūta":
					case "Dokumenta grupa":
					case "Partneris":
					case "Kontējuma valūta":
					case "Juridiska p/fiziska p/darbinieks":
					case "Partnera tips":
					case "Budžeta pozīcijas kods":
					case "Budžeta pozīcijas nosaukums":
					case "Partnera nodokļu maksātāja statuss":
					case "PVN likme":
					case "Uzņēmuma PVN valsts reģions":
					case "Partnera PVN valsts reģions":
					case "SIA, AS, IU, ...":
					case "Partnera kods":
					case "Partnera reģ.nr./pers.kods":
					case "Partnera PVN valsts":
					case "Partnera teritoriālais kods":
					case "Uzņēmuma PVN valsts":
					case "Dokumenta reģistrācijas numurs":
					case "Dimensija (kontējuma)":
						e.Cancel = true;
						break;
				}
			}
		}
	}
}
