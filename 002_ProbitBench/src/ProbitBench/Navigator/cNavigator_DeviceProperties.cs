/*
 * Builds the read-only, property-grid view of one DALI device found in a scan report: GTIN, serial
 * and product-database text, plus row-by-row listings of memory banks 0 and 1 with a status color
 * and prefix. The constructor links a report entry to its device in the scanned world, and to an
 * optional Part 251 extension record when the device claims that capability. Every getter first
 * checks IsValid and IsMultipleDeviceConflict, then reads the device's memory bank objects. The
 * edition flags (IsEd1, IsEd2, IsUnknownEd) choose which memory layout and which minimum lengths
 * apply. The setters are empty, so edits made through the grid are discarded.
 */
using SupportLibrary.PropertyGrid;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using static ProbitBench.cProbitEnvironment;
using static ProbitBench.ProbitFramework.cProbitFramework.cReportFile;

namespace ProbitBench.Navigator
{
    internal partial class cNavigator : UserControl
    {
        #region cScanContent

        private partial class cScanContent
        {
            #region cReportDeviceProperties

            public partial class cReportDeviceProperties : cPropertyGrid.cPropertyObject
            {
                #region null

                #region cReportDeviceMemoryLocationProperties


                /// <summary>
                /// Each get builds a new row with fixed values, and the empty setter discards any
                /// assignment.
                /// </summary>
                [Browsable(false)]
                [DisplayName("TestMemory")]
                [Description("")]
                public cReportDeviceMemoryLocationProperties TestMemory
                {
                    get
                    {
                        return new cReportDeviceMemoryLocationProperties("TestX", 0xAA, 0xBB, 100, true, null);
                    }
                    set { }
                }
                #endregion

                /// <summary>
                /// Shows the device GTIN from bank 0 as hex, or "n.a." when no trustworthy source
                /// exists.
                /// </summary>
                [Browsable(true)]
                [DisplayName("GTIN")]
                [Description("")]
                public string GTIN
                {
                    get
                    {
                        // The guards run in order, each one returning "n.a." early. IsValid comes
                        // first because the later checks dereference m_dali_device. Bank 0 is only
                        // touched once the edition is known.
                        if (!IsValid())
                        {
                            return "n.a.";
                        }
                        if (IsMultipleDeviceConflict())
                        {
                            return "n.a.";
                        }
                        if (m_dali_device.IsUnknownEd())
                        {
                            return "n.a.";
                        }
                        // Item 2 of bank 0 is the same item that MemoryBank0Content lists as the
                        // GTIN row at offsets 0x03 to 0x08. The edition flag is passed because the
                        // bank object resolves items by edition.
                        if (!m_dali_device.m_membank0.IsAvailable(2, m_dali_device.IsEd1()))
                        {
                            return "n.a.";
                        }

                        // The mask keeps the low 48 bits, and X12 pads them to 12 hex digits. For
                        // example, a stored 0x00000123456789AB becomes "0x0123456789AB", and a
                        // value of 5 becomes "0x000000000005".
                        string ret = "0x" + ((long)(m_dali_device.m_membank0.m_gtin & 0xFFFFFFFFFFFF)).ToString("X12");
                        // An available but not valid value is still shown, with a warning suffix.
                        // DatabaseInfo is stricter and refuses to look up such a value.
                        if (!m_dali_device.m_membank0.IsValid(2, m_dali_device.IsEd1()))
                        {
                            ret += " (invalid read out / value not reliable)";
                        }
                        return ret;
                    }
                    set { }
                }


                /// <summary>
                /// Looks up the device GTIN in the product database and joins the manufacturer
                /// name, the product name and a certification marker with " | ".
                /// </summary>
                [Browsable(true)]
                [DisplayName("DALI Alliance product database info")]
                [Description("")]
                public string DatabaseInfo
                {
                    get
                    {
                        if (!IsValid())
                        {
                            return "n.a.";
                        }
                        if (IsMultipleDeviceConflict())
                        {
                            return "n.a.";
                        }
                        if (m_dali_device.IsUnknownEd())
                        {
                            return "n.a.";
                        }
                        if (!m_dali_device.m_membank0.IsAvailable(2, m_dali_device.IsEd1()))
                        {
                            return "n.a.";
                        }
                        // Unlike GTIN, an unreliable read-out yields "n.a." here instead of a
                        // marked value, so a corrupted GTIN is never used as a lookup key.
                        if (!m_dali_device.m_membank0.IsValid(2, m_dali_device.IsEd1()))
                        {
                            return "n.a.";
                        }

                        // The same 48-bit mask as in GTIN is applied, so the lookup key matches
                        // the displayed value. The manufacturer is resolved from the product
                        // entry, not from the GTIN directly.
                        cDIIADatabase.cDIIADatabase_ProductEntry product_entry = cDIIADatabase.GetProductFromGTIN(m_dali_device.m_membank0.m_gtin & 0xFFFFFFFFFFFF);
                        cDIIADatabase.cDIIADatabase_ManufacturerEntry manufacturer_entry = cDIIADatabase.GetManufacturerFromProduct(product_entry);

                        // Only a found product produces text. An unknown GTIN falls through to
                        // "n.a." whether or not a manufacturer was returned.
                        if (product_entry != null)
                        {
                            string ret = "";
                            // For example, a product found without a manufacturer gives "no
                            // manufacturer info | <product name>". GetDisplayName searches this
                            // result for "is certified" to add its "certified*" marker.
                            if (manufacturer_entry == null)
                            {
                                ret = "no manufacturer info";
                            }
                            else
                            {
                                ret = manufacturer_entry.m_manufacturer_name;
                            }
                            ret += " | " + product_entry.m_product_name;
                            if (product_entry.IsCertified())
                            {
                                ret += " | is certified";
                            }
                            return ret;
                        }

                        return "n.a.";
                    }
                    set { }
                }

                /// <summary>
                /// Shows the device serial number from item 4 of bank 0. It uses the same guard
                /// chain and reliability suffix as GTIN.
                /// </summary>
                [Browsable(true)]
                [DisplayName("Serial")]
                [Description("")]
                public string Serial
                {
                    get
                    {
                        if (!IsValid())
                        {
                            return "n.a.";
                        }
                        if (IsMultipleDeviceConflict())
                        {
                            return "n.a.";
                        }
                        if (m_dali_device.IsUnknownEd())
                        {
                            return "n.a.";
                        }
                        if (!m_dali_device.m_membank0.IsAvailable(4, m_dali_device.IsEd1()))
                        {
                            return "n.a.";
                        }

                        string ret = "0x";
                        // The serial width depends on the edition. Ed1 keeps the low 32 bits as 8
                        // hex digits, for example "0x0000ABCD". Other editions format all 64 bits
                        // as 16 digits. This matches the 4-byte and 8-byte Serial rows in
                        // MemoryBank0Content.
                        if (m_dali_device.IsEd1())
                        {
                            ret += ((long)(m_dali_device.m_membank0.m_id_number & 0xFFFFFFFF)).ToString("X8");
                        }
                        else
                        {
                            ret += ((long)(m_dali_device.m_membank0.m_id_number & 0xFFFFFFFFFFFFFFFF)).ToString("X16");
                        }
                        if (!m_dali_device.m_membank0.IsValid(4, m_dali_device.IsEd1()))
                        {
                            ret += " (invalid read out / value not reliable)";
                        }
                        return ret;
                    }
                    set { }
                }

                /// <summary>
                /// Builds the bank 0 listing. The collection carries a summary text, a status color
                /// and a prefix, and holds one row per memory item. Findings are appended to the
                /// summary and switch the status to not-OK. A finding never sets the status back to
                /// OK.
                /// </summary>
                [DisplayName("Memory bank 0")]
                [Description("")]
                [Editor(typeof(cPropertyGrid.cPropertyCollectionNonEditableShowStatusEditor), typeof(System.Drawing.Design.UITypeEditor))]
                public cPropertyGrid.cPropertyCollection MemoryBank0Content
                {
                    get
                    {
                        // The collection is created with "n.a.", an unknown status and the "? | "
                        // prefix. It is returned in that state when the device is invalid or in a
                        // multiple-device conflict.
                        cPropertyGrid.cPropertyCollection collection = new cPropertyGrid.cPropertyCollection("n.a.", STATUS_UNKNOWN, "? | ");

                        if (IsValid())
                        {
                            if (!IsMultipleDeviceConflict())
                            {
                                // When the bank object is missing, an Ed1 or Ed2 device is flagged
                                // below with "bank should exist". A device of unknown edition
                                // keeps the neutral state.
                                if (m_dali_device.m_membank0 != null)
                                {
                                    // The bank counts as read if any location was updated or if
                                    // its first item is valid. Otherwise, the else branch below
                                    // checks whether the edition requires the bank.
                                    if (m_dali_device.m_membank0.m_last_updated_mem_location > 0 || m_dali_device.m_membank0.IsValid(0, m_dali_device.IsEd1()))
                                    {
                                        // X2 formats the last updated offset as two hex digits.
                                        // For example, 26 gives "read to memory location 0x1A".
                                        collection.m_collection_name_value = "read to memory location 0x" + m_dali_device.m_membank0.m_last_updated_mem_location.ToString("X2");
                                        collection.m_status_color = STATUS_OK;
                                        collection.m_status_color_text = "✔ | ";

                                        // With an unknown edition, the layout cannot be chosen, so
                                        // only item 0 is listed: a single unlabeled row at offset
                                        // 0x00, read with the edition flag false.
                                        if (m_dali_device.IsUnknownEd())
                                        {
                                            bool invalid = false;
                                            string additional_info = "";
                                            bool is_invalid_read_out = false;

                                            object value_local = m_dali_device.m_membank0.GetValue(0, false, ref is_invalid_read_out);
                                            collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, 0x00, 0x00, value_local, is_invalid_read_out, "X"));
                                            if(invalid || (value_local != null && !is_invalid_read_out))
                                            {
                                                if (collection.m_collection_name_value != "") { collection.m_collection_name_value += " | "; }
                                                collection.m_collection_name_value += "invalid read outs occured";
                                                collection.m_status_color = STATUS_NOT_OK;
                                                collection.m_status_color_text = "✖ | ";
                                            }
                                        }
                                        else
                                        {
                                            // The edition is read once and passed to every
                                            // GetValue call. Rows are added in ascending offset
                                            // order, and Ed1 and later editions diverge from
                                            // offset 0x0B on.
                                            bool ed1 = m_dali_device.IsEd1();


                                            bool invalid = false;
                                            int index_local = 0x00;
                                            int length_local = 1;
                                            string additional_info = "Last accessible memory location";
                                            bool is_invalid_read_out = false;

                                            // Each row receives its start offset and its inclusive
                                            // end offset, index + length - 1. A 1-byte item at
                                            // 0x00 therefore spans 0x00 to 0x00. The last argument
                                            // is a format tag handed through to the row.
                                            object value_local = m_dali_device.m_membank0.GetValue(0, ed1, ref is_invalid_read_out);
                                            collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "X"));
                                            // Results are folded into invalid with |=, so one
                                            // matching row is enough to trigger the summary
                                            // message after all rows are built.
                                            invalid |= (value_local != null && !is_invalid_read_out);


                                            index_local = 0x02;
                                            length_local = 1;
                                            additional_info = "Last accessible memory bank";
                                            // is_invalid_read_out is passed by ref, so it must be
                                            // reset before each call. Otherwise a flag set by an
                                            // earlier item would be carried into the next row.
                                            is_invalid_read_out = false;

                                            value_local = m_dali_device.m_membank0.GetValue(1, ed1, ref is_invalid_read_out);
                                            collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "X"));
                                            invalid |= (value_local != null && !is_invalid_read_out);

                                            index_local = 0x03;
                                            length_local = 6;
                                            additional_info = "GTIN";
                                            is_invalid_read_out = false;

                                            value_local = m_dali_device.m_membank0.GetValue(2, ed1, ref is_invalid_read_out);
                                            // A 6-byte item at 0x03 spans 0x03 to 0x03 + 6 - 1 =
                                            // 0x08. The next item therefore starts at 0x09.
                                            collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "X"));
                                            invalid |= (value_local != null && !is_invalid_read_out);

                                            index_local = 0x09;
                                            length_local = 2;
                                            additional_info = "Firmware version";
                                            is_invalid_read_out = false;

                                            value_local = m_dali_device.m_membank0.GetValue(3, ed1, ref is_invalid_read_out);
                                            collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "V"));
                                            invalid |= (value_local != null && !is_invalid_read_out);

                                            // Ed1 ends bank 0 with a 4-byte serial at 0x0B to
                                            // 0x0E. Other known editions use an 8-byte serial at
                                            // 0x0B to 0x12 followed by single-byte items up to
                                            // 0x1A.
                                            if(ed1)
                                            {
                                                index_local = 0x0B;
                                                length_local = 4;
                                                additional_info = "Serial";
                                                is_invalid_read_out = false;

                                                value_local = m_dali_device.m_membank0.GetValue(4, ed1, ref is_invalid_read_out);
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "X"));
                                                invalid |= (value_local != null && !is_invalid_read_out);
                                            }
                                            else
                                            {
                                                index_local = 0x0B;
                                                length_local = 8;
                                                additional_info = "Serial";
                                                is_invalid_read_out = false;

                                                value_local = m_dali_device.m_membank0.GetValue(4, ed1, ref is_invalid_read_out);
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "X"));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x13;
                                                length_local = 2;
                                                additional_info = "Hardware version";
                                                is_invalid_read_out = false;

                                                value_local = m_dali_device.m_membank0.GetValue(5, ed1, ref is_invalid_read_out);
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "V"));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x15;
                                                length_local = 1;
                                                additional_info = "101 version";
                                                is_invalid_read_out = false;

                                                value_local = m_dali_device.m_membank0.GetValue(6, ed1, ref is_invalid_read_out);
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "V"));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x16;
                                                length_local = 1;
                                                additional_info = "102 version";
                                                is_invalid_read_out = false;

                                                value_local = m_dali_device.m_membank0.GetValue(7, ed1, ref is_invalid_read_out);
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "V"));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x17;
                                                length_local = 1;
                                                additional_info = "103 version";
                                                is_invalid_read_out = false;

                                                value_local = m_dali_device.m_membank0.GetValue(8, ed1, ref is_invalid_read_out);
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "V"));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x18;
                                                length_local = 1;
                                                additional_info = "number of 103 logical units";
                                                is_invalid_read_out = false;

                                                value_local = m_dali_device.m_membank0.GetValue(9, ed1, ref is_invalid_read_out);
                                                // The unit-count and unit-index rows pass a null
                                                // format tag, unlike the "X" and "V" tags used for
                                                // the rows above.
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out,null));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x19;
                                                length_local = 1;
                                                additional_info = "number of 102 logical units";
                                                is_invalid_read_out = false;

                                                value_local = m_dali_device.m_membank0.GetValue(10, ed1, ref is_invalid_read_out);
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, null));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x1A;
                                                length_local = 1;
                                                additional_info = "index of current logical unit";
                                                is_invalid_read_out = false;

                                                value_local = m_dali_device.m_membank0.GetValue(11, ed1, ref is_invalid_read_out);
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, null));
                                                invalid |= (value_local != null && !is_invalid_read_out);
                                            }

                                            // The declared length is only checked when item 0
                                            // itself was read validly, because
                                            // m_last_accessible_mem_location is meaningless
                                            // otherwise.
                                            if (m_dali_device.m_membank0.IsValid(0, ed1))
                                            {
                                                // The minimum equals the end of the last row listed
                                                // for the edition: 0x1A for the longer layout and
                                                // 0x0E, the last serial byte, for Ed1. For example,
                                                // a non-Ed1 device reporting 0x10 fails, because
                                                // 0x10 < 0x1A.
                                                int min = 0x1A;

                                                if(ed1)
                                                {
                                                    min = 0x0E;
                                                }

                                                if (m_dali_device.m_membank0.m_last_accessible_mem_location < min)
                                                {
                                                    // Findings are appended with a " | " separator. For
                                                    // example, the summary can read "read to memory
                                                    // location 0x1A | last accessible memory location is
                                                    // invalid".
                                                    if (collection.m_collection_name_value != "") { collection.m_collection_name_value += " | "; }
                                                    collection.m_collection_name_value += "last accessible memory location is invalid";
                                                    collection.m_status_color = STATUS_NOT_OK;
                                                    collection.m_status_color_text = "✖ | ";
                                                }
                                            }

                                            if (invalid)
                                            {
                                                // This check runs after the length check, so both
                                                // messages can appear, in that order, in one
                                                // summary.
                                                if (collection.m_collection_name_value != "") { collection.m_collection_name_value += " | "; }
                                                collection.m_collection_name_value += "invalid read outs occured";
                                                collection.m_status_color = STATUS_NOT_OK;
                                                collection.m_status_color_text = "✖ | ";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An unread bank is only an error for Ed1 or Ed2 devices.
                                        // With the initial text, the summary becomes "n.a. | bank
                                        // should exist".
                                        if (m_dali_device.IsEd1() || m_dali_device.IsEd2())
                                        {
                                            if (collection.m_collection_name_value != "") { collection.m_collection_name_value += " | "; }
                                            collection.m_collection_name_value += "bank should exist";
                                            collection.m_status_color = STATUS_NOT_OK;
                                            collection.m_status_color_text = "✖ | ";
                                        }
                                    }
                                }
                                else if (m_dali_device.IsEd1() || m_dali_device.IsEd2())
                                {
                                    // Same finding as the unread-bank case, reached when the bank
                                    // object is null.
                                    if (collection.m_collection_name_value != "") { collection.m_collection_name_value += " | "; }
                                    collection.m_collection_name_value += "bank should exist";
                                    collection.m_status_color = STATUS_NOT_OK;
                                    collection.m_status_color_text = "✖ | ";
                                }
                            }
                        }

                        // The getter builds a new collection on each call. No result is cached
                        // between grid refreshes.
                        return collection;
                    }
                    set { }
                }

                /// <summary>
                /// Builds the bank 1 listing in the same way as bank 0. It also compares whether
                /// bank 1 was read against bank 0's claim of whether bank 1 exists, and it appends
                /// the Part 251 rows when the device has that capability.
                /// </summary>
                [DisplayName("Memory bank 1")]
                [Description("")]
                [Editor(typeof(cPropertyGrid.cPropertyCollectionNonEditableShowStatusEditor), typeof(System.Drawing.Design.UITypeEditor))]
                public cPropertyGrid.cPropertyCollection MemoryBank1Content
                {
                    get
                    {
                        cPropertyGrid.cPropertyCollection collection = new cPropertyGrid.cPropertyCollection("n.a.", STATUS_UNKNOWN, "? | ");

                        if (IsValid())
                        {
                            if (!IsMultipleDeviceConflict())
                            {
                                // Tri-state: null means unknown, because the edition is not Ed1 or
                                // Ed2 or bank 0 item 1 was not read validly. true or false comes
                                // from bank 0's last accessible bank number.
                                bool? bank_should_exist = null;
                                if (m_dali_device.IsEd1() || m_dali_device.IsEd2())
                                {
                                    if (m_dali_device.m_membank0 != null && m_dali_device.m_membank0.IsValid(1, m_dali_device.IsEd1()))
                                    {
                                        // For example, a last accessible bank of 0 gives false,
                                        // and 1 or higher gives true.
                                        bank_should_exist = (m_dali_device.m_membank0.m_last_accessible_mem_bank >= 1);
                                    }
                                }

                                if (m_dali_device.m_membank1 != null)
                                {
                                    // Uses the same read test as bank 0. A present but unread bank
                                    // object is treated like a missing one in the else branch
                                    // below.
                                    if (m_dali_device.m_membank1.m_last_updated_mem_location > 0 || m_dali_device.m_membank1.IsValid(0, m_dali_device.IsEd1()))
                                    {
                                        collection.m_collection_name_value = "read to memory location 0x" + m_dali_device.m_membank1.m_last_updated_mem_location.ToString("X2");
                                        collection.m_status_color = STATUS_OK;
                                        collection.m_status_color_text = "✔ | ";

                                        if (m_dali_device.IsUnknownEd())
                                        {
                                            bool invalid = false;
                                            string additional_info = "";
                                            bool is_invalid_read_out = false;

                                            // For an unknown edition, only item 0 is listed, and
                                            // none of the existence or length checks below are
                                            // applied.
                                            object value_local = m_dali_device.m_membank1.GetValue(0, false, ref is_invalid_read_out);
                                            collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, 0x00, 0x00, value_local, is_invalid_read_out, "X"));
                                            if (invalid || (value_local != null && !is_invalid_read_out))
                                            {
                                                if (collection.m_collection_name_value != "") { collection.m_collection_name_value += " | "; }
                                                collection.m_collection_name_value += "invalid read outs occured";
                                                collection.m_status_color = STATUS_NOT_OK;
                                                collection.m_status_color_text = "✖ | ";
                                            }
                                        }
                                        else
                                        {
                                            bool ed1 = m_dali_device.IsEd1();

                                            bool invalid = false;
                                            int index_local = 0x00;
                                            int length_local = 1;
                                            string additional_info = "Last accessible memory location";
                                            bool is_invalid_read_out = false;

                                            object value_local = m_dali_device.m_membank1.GetValue(0, ed1, ref is_invalid_read_out);
                                            collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "X"));
                                            invalid |= (value_local != null && !is_invalid_read_out);

                                            // Offsets 0x01 and 0x02 get no row. The OEM GTIN spans
                                            // 0x03 to 0x08.
                                            index_local = 0x03;
                                            length_local = 6;
                                            additional_info = "OEM GTIN";
                                            is_invalid_read_out = false;

                                            value_local = m_dali_device.m_membank1.GetValue(1, ed1, ref is_invalid_read_out);
                                            collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "X"));
                                            invalid |= (value_local != null && !is_invalid_read_out);

                                            // Ed1 uses a 4-byte OEM serial at 0x09 to 0x0C
                                            // followed by three more items ending at 0x0F. Other
                                            // editions use an 8-byte serial at 0x09 to 0x10 and
                                            // stop there.
                                            if (ed1)
                                            {
                                                index_local = 0x09;
                                                length_local = 4;
                                                additional_info = "OEM Serial";
                                                is_invalid_read_out = false;

                                                value_local = m_dali_device.m_membank1.GetValue(2, ed1, ref is_invalid_read_out);
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "X"));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x0D;
                                                length_local = 1;
                                                additional_info = "Subsystem / Device number";
                                                is_invalid_read_out = false;

                                                value_local = m_dali_device.m_membank1.GetValue(3, ed1, ref is_invalid_read_out);
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, null));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x0E;
                                                length_local = 2;
                                                additional_info = "Lamp type number";
                                                is_invalid_read_out = false;

                                                value_local = m_dali_device.m_membank1.GetValue(4, ed1, ref is_invalid_read_out);
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, null));
                                                invalid |= (value_local != null && !is_invalid_read_out);
                                            }
                                            else
                                            {
                                                index_local = 0x09;
                                                length_local = 8;
                                                additional_info = "OEM Serial";
                                                is_invalid_read_out = false;

                                                value_local = m_dali_device.m_membank1.GetValue(2, ed1, ref is_invalid_read_out);
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "X"));
                                                invalid |= (value_local != null && !is_invalid_read_out);
                                            }

                                            // Part 251 rows are listed whenever the device claims
                                            // the capability, even without a linked extension
                                            // record. In that case each row shows a null value.
                                            if(m_dali_device.IsCapable(cDALIDevice.ePartCapabilities.PART251))
                                            {
                                                index_local = 0x11;
                                                length_local = 2;
                                                additional_info = "Part 251 - content format";
                                                is_invalid_read_out = false;
                                                // value_local is reset to null, so a missing
                                                // extension cannot leave the previous row's value in
                                                // this row.
                                                value_local = null;
                                                if (m_251_device_extension != null)
                                                {
                                                    // The extension decodes its items from the bank 1
                                                    // object passed in, and item numbers 0 to 12 follow
                                                    // the row order.
                                                    value_local = m_251_device_extension.GetValue(0, m_dali_device.m_membank1, ref is_invalid_read_out);
                                                }

                                                // Items 0 to 12 of the extension occupy contiguous
                                                // offsets from 0x11 upward. Each start offset is the
                                                // previous start plus its length, for example 0x15 +
                                                // 2 = 0x17.
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "X"));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x13;
                                                length_local = 1;
                                                additional_info = "Part 251 - manufacture year";
                                                is_invalid_read_out = false;
                                                value_local = null;
                                                if (m_251_device_extension != null)
                                                {
                                                    value_local = m_251_device_extension.GetValue(1, m_dali_device.m_membank1, ref is_invalid_read_out);
                                                }

                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, null));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x14;
                                                length_local = 1;
                                                additional_info = "Part 251 - manufacture week";
                                                is_invalid_read_out = false;
                                                value_local = null;
                                                if (m_251_device_extension != null)
                                                {
                                                    value_local = m_251_device_extension.GetValue(2, m_dali_device.m_membank1, ref is_invalid_read_out);
                                                }

                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, null));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x15;
                                                length_local = 2;
                                                additional_info = "Part 251 - nom. input power";
                                                is_invalid_read_out = false;
                                                value_local = null;
                                                if (m_251_device_extension != null)
                                                {
                                                    value_local = m_251_device_extension.GetValue(3, m_dali_device.m_membank1, ref is_invalid_read_out);
                                                }

                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, null));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x17;
                                                length_local = 2;
                                                additional_info = "Part 251 - power at min. dim level";
                                                is_invalid_read_out = false;
                                                value_local = null;
                                                if (m_251_device_extension != null)
                                                {
                                                    value_local = m_251_device_extension.GetValue(4, m_dali_device.m_membank1, ref is_invalid_read_out);
                                                }

                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, null));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x19;
                                                length_local = 2;
                                                additional_info = "Part 251 - nom. min. AC";
                                                is_invalid_read_out = false;
                                                value_local = null;
                                                if (m_251_device_extension != null)
                                                {
                                                    value_local = m_251_device_extension.GetValue(5, m_dali_device.m_membank1, ref is_invalid_read_out);
                                                }

                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, null));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x1B;
                                                length_local = 2;
                                                additional_info = "Part 251 - nom. max. AC";
                                                is_invalid_read_out = false;
                                                value_local = null;
                                                if (m_251_device_extension != null)
                                                {
                                                    value_local = m_251_device_extension.GetValue(6, m_dali_device.m_membank1, ref is_invalid_read_out);
                                                }

                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, null));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x1D;
                                                length_local = 3;
                                                additional_info = "Part 251 - nom. light output";
                                                is_invalid_read_out = false;
                                                value_local = null;
                                                if (m_251_device_extension != null)
                                                {
                                                    value_local = m_251_device_extension.GetValue(7, m_dali_device.m_membank1, ref is_invalid_read_out);
                                                }

                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, null));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x20;
                                                length_local = 1;
                                                additional_info = "Part 251 - CRI";
                                                is_invalid_read_out = false;
                                                value_local = null;
                                                if (m_251_device_extension != null)
                                                {
                                                    value_local = m_251_device_extension.GetValue(8, m_dali_device.m_membank1, ref is_invalid_read_out);
                                                }

                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, null));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x21;
                                                length_local = 2;
                                                additional_info = "Part 251 - CCT";
                                                is_invalid_read_out = false;
                                                value_local = null;
                                                if (m_251_device_extension != null)
                                                {
                                                    value_local = m_251_device_extension.GetValue(9, m_dali_device.m_membank1, ref is_invalid_read_out);
                                                }

                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, null));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x23;
                                                length_local = 1;
                                                additional_info = "Part 251 - light distribution";
                                                is_invalid_read_out = false;
                                                value_local = null;
                                                if (m_251_device_extension != null)
                                                {
                                                    value_local = m_251_device_extension.GetValue(10, m_dali_device.m_membank1, ref is_invalid_read_out);
                                                }

                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, null));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x24;
                                                length_local = 24;
                                                additional_info = "Part 251 - luminaire color";
                                                is_invalid_read_out = false;
                                                value_local = null;
                                                if (m_251_device_extension != null)
                                                {
                                                    value_local = m_251_device_extension.GetValue(11, m_dali_device.m_membank1, ref is_invalid_read_out);
                                                }

                                                // The two text rows use the "string" format tag. The
                                                // luminaire color spans 0x24 to 0x24 + 24 - 1 =
                                                // 0x3B.
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "string"));
                                                invalid |= (value_local != null && !is_invalid_read_out);

                                                index_local = 0x3C;
                                                length_local = 60;
                                                additional_info = "Part 251 - luminaire identification";
                                                is_invalid_read_out = false;
                                                value_local = null;
                                                if (m_251_device_extension != null)
                                                {
                                                    value_local = m_251_device_extension.GetValue(12, m_dali_device.m_membank1, ref is_invalid_read_out);
                                                }

                                                // The identification spans 0x3C to 0x3C + 60 - 1 =
                                                // 0x77, which is the same value used as the Part 251
                                                // minimum below.
                                                collection.Add(new cReportDeviceMemoryLocationProperties(additional_info, index_local, index_local + length_local - 1, value_local, is_invalid_read_out, "string"));
                                                invalid |= (value_local != null && !is_invalid_read_out);
                                            }

                                            if (m_dali_device.m_membank1.IsValid(0, ed1))
                                            {
                                                // The minimum matches the end of the last listed
                                                // row: 0x10 for the 8-byte serial layout, and 0x0F
                                                // for Ed1.
                                                int min = 0x10;

                                                if (ed1)
                                                {
                                                    min = 0x0F;
                                                }
                                                if(m_dali_device.IsCapable(cDALIDevice.ePartCapabilities.PART251))
                                                {
                                                    // The Part 251 check comes last, so it overrides the
                                                    // Ed1 value. A Part 251 device reporting 0x3B fails,
                                                    // because 0x3B < 0x77.
                                                    min = 0x77;
                                                }

                                                if (m_dali_device.m_membank1.m_last_accessible_mem_location < min)
                                                {
                                                    if (collection.m_collection_name_value != "") { collection.m_collection_name_value += " | "; }
                                                    collection.m_collection_name_value += "last accessible memory location is invalid";
                                                    collection.m_status_color = STATUS_NOT_OK;
                                                    collection.m_status_color_text = "✖ | ";
                                                }
                                            }

                                            if (invalid)
                                            {
                                                if (collection.m_collection_name_value != "") { collection.m_collection_name_value += " | "; }
                                                collection.m_collection_name_value += "invalid read outs occured";
                                                collection.m_status_color = STATUS_NOT_OK;
                                                collection.m_status_color_text = "✖ | ";
                                            }

                                            // A bank that was read is flagged unless bank 0
                                            // clearly reported it. Both false and null trigger
                                            // this message, so an unknown claim also counts as not
                                            // reported properly.
                                            if (bank_should_exist != true)
                                            {
                                                if (collection.m_collection_name_value != "") { collection.m_collection_name_value += " | "; }
                                                collection.m_collection_name_value += "bank not reported properly";
                                                collection.m_status_color = STATUS_NOT_OK;
                                                collection.m_status_color_text = "✖ | ";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The opposite mismatch: bank 0 claims bank 1 exists, but
                                        // bank 1 was not read. A null or false claim leaves the
                                        // neutral state.
                                        if (bank_should_exist == true)
                                        {
                                            if (collection.m_collection_name_value != "") { collection.m_collection_name_value += " | "; }
                                            collection.m_collection_name_value += "bank reported as existing";
                                            collection.m_status_color = STATUS_NOT_OK;
                                            collection.m_status_color_text = "✖ | ";
                                        }
                                    }
                                }
                                else
                                {
                                    // Same check as above, for a bank 1 object that is null.
                                    if (bank_should_exist == true)
                                    {
                                        if (collection.m_collection_name_value != "") { collection.m_collection_name_value += " | "; }
                                        collection.m_collection_name_value += "bank reported as existing";
                                        collection.m_status_color = STATUS_NOT_OK;
                                        collection.m_status_color_text = "✖ | ";
                                    }
                                }
                            }
                        }

                        return collection;
                    }
                    set { }
                }
                #endregion

                #region override string ToString

                /// <summary>
                /// Combines a status prefix with GetDescription. An invalid device gives "? |
                /// invalid device", and a valid one gives "✔ | " or "✖ | " depending on
                /// HasErrorsOrWarnings.
                /// </summary>
                public override string ToString()
                {
                    string ret = "? | ";
                    if (IsValid())
                    {
                        if (HasErrorsOrWarnings())
                        {
                            ret = "✖ | ";
                        }
                        else
                        {
                            ret = "✔ | ";
                        }
                    }
                    return ret + GetDescription();
                }

                /// <summary>
                /// Builds the grid label. A zero-based index is shown one-based, the DALI version
                /// is added for valid devices, and a certification marker follows when one applies.
                /// </summary>
                public override string GetDisplayName(int? index)
                {
                    string ret = "Device";
                    if (index != null)
                    {
                        // index is nullable, so index + 1 stays nullable and is appended as a
                        // number. For example, index 0 gives "Device 1".
                        ret += " " + (index + 1);
                    }
                    if (IsValid())
                    {
                        ret += " | " + DALIVersion;
                        // The report's own CERTIFIED class takes precedence. "certified*" is only
                        // added when the report lacks it but the database text from DatabaseInfo
                        // contains "is certified".
                        if(m_dali_report_device.m_device_class[(int)cDALIEvalErrorMessages.eDeviceClass.CERTIFIED])
                        {
                            ret += " | certified";
                        }
                        else if(DatabaseInfo.Contains("is certified"))
                        {
                            ret += " | certified*";
                        }
                    }
                    return ret;
                }

                /// <summary>
                /// Returns the DeviceClass text with an error suffix. It needs IsValid first
                /// because DeviceClass relies on the linked device objects.
                /// </summary>
                public override string GetDescription()
                {
                    if (!IsValid())
                    {
                        return "invalid device";
                    }
                    string ret = "";

                    ret += DeviceClass;
                    if (HasErrorsOrWarnings())
                    {
                        ret += " (has errors or warnings)";
                    }
                    return ret;
                }

                /// <summary>
                /// Uses the same three-way decision as ToString, so the color and the prefix symbol
                /// always agree.
                /// </summary>
                public override Color? GetStatusColor()
                {
                    if (IsValid())
                    {
                        if (HasErrorsOrWarnings())
                        {
                            return STATUS_NOT_OK;
                        }
                        else
                        {
                            return STATUS_OK;
                        }
                    }
                    else
                    {
                        return STATUS_UNKNOWN;
                    }
                }

                /// <summary>
                /// Reports the object as read-only to the property grid base class, consistent with
                /// the empty setters on every property.
                /// </summary>
                public override bool IsReadOnly()
                {
                    return true;
                }

                public override bool IsShowReadOnly()
                {
                    return false;
                }

                public override Type GetPropertyType()
                {
                    return base.GetPropertyType();
                }
                #endregion

                #region cReportDeviceProperties

                /// <summary>
                /// Links the report entry to its scanned device only when both are marked valid and
                /// the reference index is in range. Otherwise m_dali_device stays null, and IsValid
                /// returns false for the object's lifetime.
                /// </summary>
                public cReportDeviceProperties(cDALIReportDevice dali_report_device, cDALIWorld dali_world)
                {
                    m_dali_report_device = dali_report_device;
                    if (m_dali_report_device != null && dali_world != null && m_dali_report_device.m_valid && dali_world.m_valid)
                    {
                        int device_index = m_dali_report_device.m_reference_device_index;
                        // The index is checked against the count of accessible devices, not the
                        // array length, so entries beyond that count are never picked up.
                        if (device_index >= 0 && device_index < dali_world.GetNumberOfAccessibleDevices())
                        {
                            m_dali_device = dali_world.m_devices[device_index];
                            if (m_dali_device.IsCapable(cDALIDevice.ePartCapabilities.PART251))
                            {
                                // The Part 251 link is taken from bank 1's reference index. It
                                // must be non-negative, below the world's extension count and
                                // below 128. Otherwise m_251_device_extension stays null, and the
                                // Part 251 rows show null values.
                                int extended_device_index = m_dali_device.m_membank1.m_251_extension__reference_index;
                                if (extended_device_index >= 0 && extended_device_index < dali_world.m_num_devices_with_251_extension && extended_device_index < 128)
                                {
                                    m_251_device_extension = dali_world.m_251_extension[extended_device_index];
                                }
                            }
                        }
                    }
                }
                #endregion

                #region IsValid

                /// <summary>
                /// Both references must be set and both must be marked valid. Every getter checks
                /// this before dereferencing m_dali_device.
                /// </summary>
                public bool IsValid()
                {
                    if (m_dali_report_device == null || m_dali_device == null)
                    {
                        return false;
                    }
                    return (m_dali_report_device.m_valid && m_dali_device.m_valid);
                }

                private bool IsMultipleDeviceConflict()
                {
                    // Returns false for an invalid object, so the check is safe to call first.
                    // Callers still test IsValid separately to get "n.a.".
                    if (!IsValid()) { return false; }
                    return (m_dali_report_device.m_device_class[(int)cDALIEvalErrorMessages.eDeviceClass.MULTIPLE]);
                }
                #endregion

            }
            #endregion
        }
        #endregion
    }
}
