/*
 * Event handlers for the inventory, order entry, purchasing and receivables clearing options of
 * the Main form. Checkbox handlers enable or disable the date pickers, text boxes and sub-options
 * that belong to each clearing choice. Year boxes turn two-digit years into 20xx. Most of them
 * then ask the company's OE options, PO options or fiscal calendar how many periods that year has,
 * and store the count in the Tag of the matching period box. The period handlers read that Tag as
 * their upper limit, so the year box must pass validation before its period box for the limit to
 * be current. The receivables region keeps each parent checkbox and its child checkboxes in step
 * in both directions.
 */
using System.Windows.Forms;
using System;
using LansaTra.AccpacAPI;
using LansaTra.FastClearHistory.Properties;
using LansaTra.Helpers;
using Newtonsoft.Json.Linq;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Tab;
using Newtonsoft.Json;

namespace LansaTra.FastClearHistory
{
    public partial class Main : Form
    {
        #region Clear Inventory
        /// <summary>
        /// The posting-journal cutoff number and the unprinted-journals option can be edited only
        /// while this box is checked. Unchecking disables them but leaves their values as they
        /// were. The cast assumes the handler is attached only to a CheckBox.
        /// </summary>
        private void chkICClearPostingJournals_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            tbICPostingJournalsThru.Enabled = cb.Checked;
            chkICClearUnprintedPJs.Enabled = cb.Checked;
        }

        /// <summary>
        /// A blank entry is caught before the number test, so the user sees a "must enter a value"
        /// message instead of the generic invalid-number one. Setting e.Cancel keeps focus in the
        /// box until the input passes. Accepted text is left as typed: the trimmed copy is only
        /// checked and never written back.
        /// </summary>
        private void tbICPostingJournalsThru_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string value = tb.Text.Trim();
            if (string.IsNullOrWhiteSpace(value))
            {
                e.Cancel = true;
                MessageBox.Show("You must enter a value.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!Helper.IsValidNumber(value))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The transaction cutoff date can be edited only while transaction clearing is checked.
        /// </summary>
        private void chkICClearTransactions_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            dtICTransactionsThru.Enabled = cb.Checked;
        }

        /// <summary>
        /// The contract price cutoff date follows the checkbox in the same way.
        /// </summary>
        private void chkICClearContractPrices_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            dtICContractPricesThru.Enabled = cb.Checked;
        }

        /// <summary>
        /// The serial-number cutoff date and the option to also clear serials with expired
        /// contracts can be used only while serial clearing is checked. The lot and history
        /// handlers below follow the same two-control pattern.
        /// </summary>
        private void chkICClearSerialNumbers_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            dtICSerialNumbersThru.Enabled = cb.Checked;
            chkICAlsoClearSerialNumbersWithExpiredContracts.Enabled = cb.Checked;
        }

        private void chkICClearSerialHistory_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            dtICSerialHistoryThru.Enabled = cb.Checked;
            chkICAlsoClearSerialHistoryWithExpiredContracts.Enabled = cb.Checked;
        }

        /// <summary>
        /// Same pairing for lot numbers: a cutoff date plus the expired-contracts option, both tied
        /// to the checkbox.
        /// </summary>
        private void chkICClearLotNumbers_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            dtICLotNumbersThru.Enabled = cb.Checked;
            chkICAlsoClearLotNumbersWithExpiredContracts.Enabled = cb.Checked;
        }

        private void chkICClearLotHistory_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            dtICLotHistoryThru.Enabled = cb.Checked;
            chkICAlsoClearLotHistoryWithExpiredContracts.Enabled = cb.Checked;
        }
        #endregion

        #region Clear Order Entry
        /// <summary>
        /// Order entry transaction history needs a cutoff date and the choice whether to use the OE
        /// transaction date. Both are enabled only together with this box.
        /// </summary>
        private void chkClearTransactionHistory_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            dtTransactionHistoryThru.Enabled = cb.Checked;
            chkUseOETransDate.Enabled = cb.Checked;
        }

        /// <summary>
        /// The year and period boxes are enabled together. Their validators depend on each other
        /// through the period box's Tag.
        /// </summary>
        private void chkClearSalesHistory_CheckedChanged(object sender, EventArgs e)
        {
            var cb = (CheckBox)sender;
            tbSalesHistoryYear.Enabled = cb.Checked;
            tbSalesHistoryPeriod.Enabled = cb.Checked;
        }

        /// <summary>
        /// A year that IsValidYear refuses keeps focus in the box and shows the error. An accepted
        /// two-character year is widened with a "20" prefix and written back, so 24 becomes 2024
        /// both in the box and in the value sent on. NumSalesHistoryPeriods then fills numPeriods
        /// by reference for that four-digit year. That count becomes the period box's Tag, the
        /// maximum used by tbSalesHistoryPeriod_Validating.
        /// </summary>
        private void tbSalesHistoryYear_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string year = tb.Text.Trim();
            if (!Helper.IsValidYear(year))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter either a 2-digit year or a 4-digit year.",
                    Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (year.Length == 2)
                {
                    year = "20" + year;
                    tb.Text = year;
                }

                // Starts at 0, so the Tag holds 0 if the call does not write a count.
                int numPeriods = 0;
                _company.OEOptions.NumSalesHistoryPeriods(year, ref numPeriods);
                tbSalesHistoryPeriod.Tag = numPeriods;
            }
        }

        /// <summary>
        /// Unlike the fiscal-period handlers further down, an out-of-range number is not refused.
        /// It is pulled into the range from 1 to the Tag maximum and then padded with zeros to two
        /// digits. With a maximum of 12: 0 becomes 01, 7 becomes 07 and 15 becomes 12.
        /// </summary>
        private void tbSalesHistoryPeriod_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string period = tb.Text.Trim();
            if (!Helper.IsValidNumber(period))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The TryParse result is ignored. If the text does not parse as an int, n stays 0
                // and the lower clamp raises it to 1.
                int.TryParse(period, out int n);
                // Tag is an object. The unboxing cast needs an int to have been stored there by
                // the year box's validation first.
                int maxPeriods = (int)tb.Tag;
                // The lower bound is tested first. With a maximum of 0, any input therefore ends
                // up as 01, because the upper test is in the else branch and is never reached for
                // n below 1.
                if (n < 1)
                {
                    n = 1;
                }
                else if (n > maxPeriods)
                {
                    n = maxPeriods;
                }

                tb.Text = n.ToString().PadLeft(2, '0');
            }
        }

        /// <summary>
        /// Sales statistics have their own year and period pair, enabled with this box.
        /// </summary>
        private void chkClearSalesStatistics_CheckedChanged(object sender, EventArgs e)
        {
            var cb = (CheckBox)sender;
            tbSalesStatsYear.Enabled = cb.Checked;
            tbSalesStatsPeriod.Enabled = cb.Checked;
        }

        /// <summary>
        /// Same year handling as sales history, but the period count comes from
        /// NumSalesStatisticsPeriods. Statistics and history limits are therefore looked up
        /// separately and stored in different period boxes.
        /// </summary>
        private void tbSalesStatsYear_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string year = tb.Text.Trim();
            if (!Helper.IsValidYear(year))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter either a 2-digit year or a 4-digit year.",
                    Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (year.Length == 2)
                {
                    year = "20" + year;
                    tb.Text = year;
                }

                int numStatsPeriods = 0;
                _company.OEOptions.NumSalesStatisticsPeriods(year, ref numStatsPeriods);
                tbSalesStatsPeriod.Tag = numStatsPeriods;
            }
        }

        /// <summary>
        /// Clamps the statistics period to the range from 1 to the Tag count and pads it to two
        /// digits. For example, 4 with a maximum of 13 becomes 04.
        /// </summary>
        private void tbSalesStatsPeriod_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string statsPeriod = tb.Text.Trim();
            if (!Helper.IsValidNumber(statsPeriod))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                int.TryParse(statsPeriod, out int n);
                int maxStatsPeriods = (int)tb.Tag;
                if (n < 1)
                {
                    n = 1;
                }
                else if (n > maxStatsPeriods)
                {
                    n = maxStatsPeriods;
                }

                tb.Text = n.ToString().PadLeft(2, '0');
            }
        }

        /// <summary>
        /// Both the by-period and the by-date inputs are enabled here. Which of them is visible is
        /// decided by the combo box handler, so enabling does not mean the user can see them. The
        /// warning appears each time the box becomes checked, and not when it is cleared.
        /// </summary>
        private void chkClearSalespersonCommissions_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            cbThruSalesperson.Enabled = cb.Checked;
            cboOEClearSalespersonCommissionsByPeriod.Enabled = cb.Checked;
            tbOESalespersonCommissionThroughYear.Enabled = cb.Checked;
            tbOESalespersonCommissionThroughPeriod.Enabled = cb.Checked;
            dtOESalespersonCommissionThroughDate.Enabled = cb.Checked;
            if (cb.Checked)
            {
                MessageBox.Show(this, Resources.MSG_OE_CLEAR_SALESPERSON_COMMISSIONS, Resources.MSG_TITLE_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Index 0 shows the year and period inputs with their labels, and index 1 shows the date
        /// picker with its label. Any other index, including -1 for no selection, hides both sets.
        /// Visibility is set apart from the Enabled state that the checkbox handler controls.
        /// </summary>
        private void cboOEClearSalespersonCommissionsByPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblOESalespersonCommissionThroughDate.Visible = cboOEClearSalespersonCommissionsByPeriod.SelectedIndex == 1;
            dtOESalespersonCommissionThroughDate.Visible = cboOEClearSalespersonCommissionsByPeriod.SelectedIndex == 1;
            lblOESalespersonCommissionThroughYear.Visible = cboOEClearSalespersonCommissionsByPeriod.SelectedIndex == 0;
            lblOESalespersonCommissionThroughYear.Visible = cboOEClearSalespersonCommissionsByPeriod.SelectedIndex == 0;
            lblOESalespersonCommissionThroughPeriod.Visible = cboOEClearSalespersonCommissionsByPeriod.SelectedIndex == 0;
            tbOESalespersonCommissionThroughYear.Visible = cboOEClearSalespersonCommissionsByPeriod.SelectedIndex == 0;
            tbOESalespersonCommissionThroughPeriod.Visible = cboOEClearSalespersonCommissionsByPeriod.SelectedIndex == 0;
        }

        /// <summary>
        /// Widens a two-digit year the same way as the other year boxes, but looks up no period
        /// count. Unlike the sales and purchase year handlers, it sets no Tag on any period box.
        /// </summary>
        private void tbOESalespersonCommissionThroughYear_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string year = tb.Text.Trim();
            if (!Helper.IsValidYear(year))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter either a 2-digit year or a 4-digit year.",
                    Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (year.Length == 2)
                {
                    year = "20" + year;
                    tb.Text = year;
                }
            }
        }

        /// <summary>
        /// Uses the same clamp and padding as the sales period handlers. It reads its limit from
        /// this box's own Tag, which must hold an int before the cast succeeds.
        /// </summary>
        private void tbOESalespersonCommissionThroughPeriod_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string period = tb.Text.Trim();
            if (!Helper.IsValidNumber(period))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                int.TryParse(period, out int n);
                int maxPeriods = (int)tb.Tag;
                if (n < 1)
                {
                    n = 1;
                }
                else if (n > maxPeriods)
                {
                    n = maxPeriods;
                }

                tb.Text = n.ToString().PadLeft(2, '0');
            }
        }

        /// <summary>
        /// Order entry posting journals: the cutoff number and the unprinted-journals option follow
        /// the checkbox.
        /// </summary>
        private void chkClearPostingJournals_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            tbPostingJournalsThru.Enabled = cb.Checked;
            chkClearUnprintedPJs.Enabled = cb.Checked;
        }

        /// <summary>
        /// Same two-step check as the inventory posting-journal box: a blank entry first, then a
        /// non-numeric one. The value is not reformatted.
        /// </summary>
        private void tbPostingJournalsThru_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string value = tb.Text.Trim();
            if (string.IsNullOrWhiteSpace(value))
            {
                e.Cancel = true;
                MessageBox.Show("You must enter a value.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!Helper.IsValidNumber(value))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Clear Purchasing
        /// <summary>
        /// Purchasing transaction history needs a cutoff date and the choice whether to use the PO
        /// transaction date. Both follow the checkbox.
        /// </summary>
        private void chkPOClearTransactionHistory_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            dtPOTransactionHistoryThru.Enabled = cb.Checked;
            chkUsePOTransDate.Enabled = cb.Checked;
        }

        /// <summary>
        /// The purchase history year and period boxes are enabled together, like their order entry
        /// counterparts.
        /// </summary>
        private void chkPOClearPurchaseHistory_CheckedChanged(object sender, EventArgs e)
        {
            var cb = (CheckBox)sender;
            tbPOPurchaseHistoryYear.Enabled = cb.Checked;
            tbPOPurchaseHistoryPeriod.Enabled = cb.Checked;
        }

        /// <summary>
        /// A valid year is widened from two digits if needed. NumPurchaseHistoryPeriods from the PO
        /// options then supplies the period count, which is stored in the period box's Tag for the
        /// following handler. For example, 25 becomes 2025 before the lookup.
        /// </summary>
        private void tbPOPurchaseHistoryYear_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string year = tb.Text.Trim();
            if (!Helper.IsValidYear(year))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter either a 2-digit year or a 4-digit year.",
                    Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (year.Length == 2)
                {
                    year = "20" + year;
                    tb.Text = year;
                }

                int numPeriods = 0;
                _company.POOptions.NumPurchaseHistoryPeriods(year, ref numPeriods);
                tbPOPurchaseHistoryPeriod.Tag = numPeriods;
            }
        }

        /// <summary>
        /// Clamps the purchase history period to the range from 1 to the Tag count and zero-pads
        /// it. With a maximum of 12, 20 becomes 12 and 3 becomes 03.
        /// </summary>
        private void tbPOPurchaseHistoryPeriod_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string period = tb.Text.Trim();
            if (!Helper.IsValidNumber(period))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                int.TryParse(period, out int n);
                int maxPeriods = (int)tb.Tag;
                if (n < 1)
                {
                    n = 1;
                }
                else if (n > maxPeriods)
                {
                    n = maxPeriods;
                }

                tb.Text = n.ToString().PadLeft(2, '0');
            }
        }

        /// <summary>
        /// Purchase statistics have their own year and period pair, enabled with this box.
        /// </summary>
        private void chkPOClearPurchaseStatistics_CheckedChanged(object sender, EventArgs e)
        {
            var cb = (CheckBox)sender;
            tbPOPurchaseStatsYear.Enabled = cb.Checked;
            tbPOPurchaseStatsPeriod.Enabled = cb.Checked;
        }

        /// <summary>
        /// Looks up the count with NumPurchaseStatisticsPeriods, separately from purchase history.
        /// The result goes into the statistics period box's Tag.
        /// </summary>
        private void tbPOPurchaseStatsYear_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string year = tb.Text.Trim();
            if (!Helper.IsValidYear(year))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter either a 2-digit year or a 4-digit year.",
                    Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (year.Length == 2)
                {
                    year = "20" + year;
                    tb.Text = year;
                }

                int numStatsPeriods = 0;
                _company.POOptions.NumPurchaseStatisticsPeriods(year, ref numStatsPeriods);
                tbPOPurchaseStatsPeriod.Tag = numStatsPeriods;
            }
        }

        /// <summary>
        /// Clamps to the statistics limit from the Tag, with the same rules as the other clamping
        /// handlers.
        /// </summary>
        private void tbPOPurchaseStatsPeriod_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string statsPeriod = tb.Text.Trim();
            if (!Helper.IsValidNumber(statsPeriod))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                int.TryParse(statsPeriod, out int n);
                int maxStatsPeriods = (int)tb.Tag;
                if (n < 1)
                {
                    n = 1;
                }
                else if (n > maxStatsPeriods)
                {
                    n = maxStatsPeriods;
                }

                tb.Text = n.ToString().PadLeft(2, '0');
            }
        }

        /// <summary>
        /// Purchasing posting journals: the cutoff number and the unprinted option follow the
        /// checkbox.
        /// </summary>
        private void chkPOClearPostingJournals_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            tbPOPostingJournalsThru.Enabled = cb.Checked;
            chkPOClearUnprintedPJs.Enabled = cb.Checked;
        }

        /// <summary>
        /// Refuses a blank entry, then a non-numeric one, each with its own message. Accepted text
        /// stays as typed.
        /// </summary>
        private void tbPOPostingJournalsThru_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string value = tb.Text.Trim();
            if (string.IsNullOrWhiteSpace(value))
            {
                e.Cancel = true;
                MessageBox.Show("You must enter a value.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!Helper.IsValidNumber(value))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The payables clearing audit uses a fiscal year and period, both enabled only with this
        /// box.
        /// </summary>
        private void chkPOClearPayablesClearingAudit_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            tbPOPayablesClearingAuditYear.Enabled = cb.Checked;
            tbPOPayablesClearingAuditPeriod.Enabled = cb.Checked;
        }

        /// <summary>
        /// The number of periods comes from the company fiscal calendar rather than from the module
        /// options. A widened two-digit year is written back to the box before the lookup, so the
        /// box shows 20xx even when that year is then refused.
        /// </summary>
        private void tbPOPayablesClearingAuditYear_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string year = tb.Text.Trim();
            if (!Helper.IsValidYear(year))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter either a 2-digit fiscal year or a 4-digit fiscal year.",
                    Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (year.Length == 2)
                {
                    year = "20" + year;
                    tb.Text = year;
                }

                int numPeriods = 0;
                // GetNumFiscalPeriods reports success. When it fails, the year is refused and the
                // return skips the Tag update, so the period box keeps whatever limit it held
                // before.
                if (!_company.FiscalCalendar.GetNumFiscalPeriods(year, ref numPeriods))
                {
                    e.Cancel = true;
                    MessageBox.Show("Invalid fiscal year.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                tbPOPayablesClearingAuditPeriod.Tag = numPeriods;
            }
        }

        /// <summary>
        /// Fiscal periods are checked strictly: an out-of-range number is refused and focus is
        /// held, instead of being clamped. With a Tag of 12, 0 and 13 are refused, while 3 is
        /// accepted and rewritten as 03.
        /// </summary>
        private void tbPOPayablesClearingAuditPeriod_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string period = tb.Text.Trim();
            if (!Helper.IsValidNumber(period))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                int.TryParse(period, out int n);
                // Text that does not parse leaves n at 0, so it fails the lower bound here. The
                // Tag must already hold an int from a successful year validation.
                if (n < 1 || n > (int)tb.Tag)
                {
                    e.Cancel = true;
                    MessageBox.Show("Invalid fiscal period.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                tb.Text = n.ToString().PadLeft(2, '0');
            }
        }

        /// <summary>
        /// The item transaction history year and period boxes are enabled together with this box.
        /// </summary>
        private void chkPOClearItemTransactionHistory_CheckedChanged(object sender, EventArgs e)
        {
            var cb = (CheckBox)sender;
            tbPOItemTransHistoryYear.Enabled = cb.Checked;
            tbPOItemTransHistoryPeriod.Enabled = cb.Checked;
        }

        /// <summary>
        /// Same fiscal-calendar lookup as the payables clearing audit year. A failed lookup refuses
        /// the year and leaves the period box's Tag unchanged.
        /// </summary>
        private void tbPOItemTransHistoryYear_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string year = tb.Text.Trim();
            if (!Helper.IsValidYear(year))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter either a 2-digit fiscal year or a 4-digit fiscal year.",
                    Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (year.Length == 2)
                {
                    year = "20" + year;
                    tb.Text = year;
                }

                int numPeriods = 0;
                if (!_company.FiscalCalendar.GetNumFiscalPeriods(year, ref numPeriods))
                {
                    e.Cancel = true;
                    MessageBox.Show("Invalid fiscal year.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                tbPOItemTransHistoryPeriod.Tag = numPeriods;
            }
        }

        /// <summary>
        /// Rejects any period outside the range from 1 to the fiscal period count in the Tag. An
        /// accepted period is zero-padded, so 9 becomes 09.
        /// </summary>
        private void tbPOItemTransHistoryPeriod_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string period = tb.Text.Trim();
            if (!Helper.IsValidNumber(period))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                int.TryParse(period, out int n);
                if (n < 1 || n > (int)tb.Tag)
                {
                    e.Cancel = true;
                    MessageBox.Show("Invalid fiscal period.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                tb.Text = n.ToString().PadLeft(2, '0');
            }
        }
        #endregion

        #region Clear Accounts Receivable
        /// <summary>
        /// The receivables handlers read the named checkbox directly instead of sender. The
        /// customer range boxes and the through date follow the fully paid option.
        /// </summary>
        private void chkARFullyPaidDocuments_CheckedChanged(object sender, EventArgs e)
        {
            tbARFullyPaidFromCustomer.Enabled = chkARFullyPaidDocuments.Checked;
            tbARFullyPaidToCustomer.Enabled = chkARFullyPaidDocuments.Checked;
            dtARFullyPaidThrough.Enabled = chkARFullyPaidDocuments.Checked;
        }

        /// <summary>
        /// The customer comment range and its through date follow the comments checkbox.
        /// </summary>
        private void chkARCustomerComments_CheckedChanged(object sender, EventArgs e)
        {
            tbARCustomerCommentsFromCustomer.Enabled = chkARCustomerComments.Checked;
            tbARCustomerCommentsToCustomer.Enabled = chkARCustomerComments.Checked;
            dtARCustomerCommentsThrough.Enabled = chkARCustomerComments.Checked;
        }

        /// <summary>
        /// Parent-to-child propagation: each child checkbox copies the parent's state and is
        /// enabled only when the parent is checked. A change to a child's Checked value raises that
        /// child's handler, which also re-evaluates the parent. When the parent is checked, the
        /// first child becomes true, so the parent stays checked. When the parent is cleared,
        /// UncheckARPrintedPostingJournals does nothing because the parent is already false. The
        /// include-unprinted option is enabled with the parent but never checked here.
        /// </summary>
        private void chkARPrintedPostingJournals_CheckedChanged(object sender, EventArgs e)
        {
            chkARPrintedPostingJournalsInvoices.Checked = chkARPrintedPostingJournals.Checked;
            chkARPrintedPostingJournalsInvoices.Enabled = chkARPrintedPostingJournals.Checked;
            tbARPrintedPostingJournalsInvoicesThrough.Enabled = chkARPrintedPostingJournals.Checked;
            chkARPrintedPostingJournalsReceipts.Checked = chkARPrintedPostingJournals.Checked;
            chkARPrintedPostingJournalsReceipts.Enabled = chkARPrintedPostingJournals.Checked;
            tbARPrintedPostingJournalsReceiptsThrough.Enabled = chkARPrintedPostingJournals.Checked;
            chkARPrintedPostingJournalsAdjustments.Checked = chkARPrintedPostingJournals.Checked;
            chkARPrintedPostingJournalsAdjustments.Enabled = chkARPrintedPostingJournals.Checked;
            tbARPrintedPostingJournalsAdjustmentsThrough.Enabled = chkARPrintedPostingJournals.Checked;
            chkARPrintedPostingJournalsRefunds.Checked = chkARPrintedPostingJournals.Checked;
            chkARPrintedPostingJournalsRefunds.Enabled = chkARPrintedPostingJournals.Checked;
            tbARPrintedPostingJournalsRefundsThrough.Enabled = chkARPrintedPostingJournals.Checked;
            chkARPrintedPostingJournalsRevaluation.Checked = chkARPrintedPostingJournals.Checked;
            chkARPrintedPostingJournalsRevaluation.Enabled = chkARPrintedPostingJournals.Checked;
            tbARPrintedPostingJournalsRevaluationThrough.Enabled = chkARPrintedPostingJournals.Checked;
            chkARIncludeUnprintedPostingJournals.Enabled = chkARPrintedPostingJournals.Checked;
        }

        /// <summary>
        /// Child-to-parent rule: while the parent is checked, it stays checked only if at least one
        /// of the five children is checked. Example: with all five checked, the user clears them
        /// one at a time. After the fifth, the OR is false, so the parent becomes unchecked and its
        /// handler disables every child. Children can clear the parent but never check it.
        /// </summary>
        private void UncheckARPrintedPostingJournals()
        {
            if (chkARPrintedPostingJournals.Checked)
            {
                chkARPrintedPostingJournals.Checked = chkARPrintedPostingJournalsInvoices.Checked
                    || chkARPrintedPostingJournalsReceipts.Checked
                    || chkARPrintedPostingJournalsAdjustments.Checked
                    || chkARPrintedPostingJournalsRefunds.Checked
                    || chkARPrintedPostingJournalsRevaluation.Checked;
            }
        }

        /// <summary>
        /// Each child handler enables its own through box from its state, then lets the parent
        /// follow. The five handlers differ only in which child and box they use.
        /// </summary>
        private void chkARPrintedPostingJournalsInvoices_CheckedChanged(object sender, EventArgs e)
        {
            tbARPrintedPostingJournalsInvoicesThrough.Enabled = chkARPrintedPostingJournalsInvoices.Checked;
            UncheckARPrintedPostingJournals();
        }

        private void chkARPrintedPostingJournalsReceipts_CheckedChanged(object sender, EventArgs e)
        {
            tbARPrintedPostingJournalsReceiptsThrough.Enabled = chkARPrintedPostingJournalsReceipts.Checked;
            UncheckARPrintedPostingJournals();
        }

        private void chkARPrintedPostingJournalsAdjustments_CheckedChanged(object sender, EventArgs e)
        {
            tbARPrintedPostingJournalsAdjustmentsThrough.Enabled = chkARPrintedPostingJournalsAdjustments.Checked;
            UncheckARPrintedPostingJournals();
        }

        private void chkARPrintedPostingJournalsRefunds_CheckedChanged(object sender, EventArgs e)
        {
            tbARPrintedPostingJournalsRefundsThrough.Enabled = chkARPrintedPostingJournalsRefunds.Checked;
            UncheckARPrintedPostingJournals();
        }

        private void chkARPrintedPostingJournalsRevaluation_CheckedChanged(object sender, EventArgs e)
        {
            tbARPrintedPostingJournalsRevaluationThrough.Enabled = chkARPrintedPostingJournalsRevaluation.Checked;
            UncheckARPrintedPostingJournals();
        }

        /// <summary>
        /// The posting-errors group uses the same parent-to-child pattern as the printed posting
        /// journals, with four children and no revaluation or include-unprinted option.
        /// </summary>
        private void chkARPostingErrors_CheckedChanged(object sender, EventArgs e)
        {
            chkARPostingErrorsInvoices.Checked = chkARPostingErrors.Checked;
            chkARPostingErrorsInvoices.Enabled = chkARPostingErrors.Checked;
            tbARPostingErrorsInvoicesThrough.Enabled = chkARPostingErrors.Checked;
            chkARPostingErrorsReceipts.Checked = chkARPostingErrors.Checked;
            chkARPostingErrorsReceipts.Enabled = chkARPostingErrors.Checked;
            tbARPostingErrorsReceiptsThrough.Enabled = chkARPostingErrors.Checked;
            chkARPostingErrorsAdjustments.Checked = chkARPostingErrors.Checked;
            chkARPostingErrorsAdjustments.Enabled = chkARPostingErrors.Checked;
            tbARPostingErrorsAdjustmentsThrough.Enabled = chkARPostingErrors.Checked;
            chkARPostingErrorsRefunds.Checked = chkARPostingErrors.Checked;
            chkARPostingErrorsRefunds.Enabled = chkARPostingErrors.Checked;
            tbARPostingErrorsRefundsThrough.Enabled = chkARPostingErrors.Checked;
        }

        /// <summary>
        /// Clears the posting-errors parent once none of its four children is checked. It acts only
        /// while the parent is checked, so cascades started by clearing the parent stop here.
        /// </summary>
        private void UncheckARPostingErrors()
        {
            if (chkARPostingErrors.Checked)
            {
                chkARPostingErrors.Checked = chkARPostingErrorsInvoices.Checked
                    || chkARPostingErrorsReceipts.Checked
                    || chkARPostingErrorsAdjustments.Checked
                    || chkARPostingErrorsRefunds.Checked;
            }
        }

        /// <summary>
        /// The invoice through box is enabled with its checkbox, and then the parent is
        /// re-evaluated.
        /// </summary>
        private void chkARPostingErrorsInvoices_CheckedChanged(object sender, EventArgs e)
        {
            tbARPostingErrorsInvoicesThrough.Enabled = chkARPostingErrorsInvoices.Checked;
            UncheckARPostingErrors();
        }

        /// <summary>
        /// Same for receipts: the receipt through box follows the checkbox, and then the parent is
        /// re-evaluated.
        /// </summary>
        private void chkARPostingErrorsReceipts_CheckedChanged(object sender, EventArgs e)
        {
            tbARPostingErrorsReceiptsThrough.Enabled = chkARPostingErrorsReceipts.Checked;
            UncheckARPostingErrors();
        }

        /// <summary>
        /// Same for adjustments: the through box follows the checkbox before the parent is
        /// re-evaluated.
        /// </summary>
        private void chkARPostingErrorsAdjustments_CheckedChanged(object sender, EventArgs e)
        {
            tbARPostingErrorsAdjustmentsThrough.Enabled = chkARPostingErrorsAdjustments.Checked;
            UncheckARPostingErrors();
        }

        /// <summary>
        /// Same for refunds. This is the last of the four children that can clear the
        /// posting-errors parent.
        /// </summary>
        private void chkARPostingErrorsRefunds_CheckedChanged(object sender, EventArgs e)
        {
            tbARPostingErrorsRefundsThrough.Enabled = chkARPostingErrorsRefunds.Checked;
            UncheckARPostingErrors();
        }
        #endregion
    }
}
