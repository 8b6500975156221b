using System;
using System.IO;
using System.Windows.Forms;

namespace LansaTra.FastClearHistory
{
    /// <summary>
    /// The run log: one text file, written a line at a time so that what was done before a
    /// failure stays in the file. Each indent level puts four spaces before the line.
    /// </summary>
    public class Log
    {
        public Log(string folder, string fileName, bool append)
        {
            FullPath = Path.Combine(folder, fileName);
            // Opening the file here makes a log folder that cannot be written stop the run
            // before anything is cleared.
            using (new StreamWriter(FullPath, append)) { }
        }

        public string FullPath { get; }

        public int Indent { get; set; }

        /// <summary>
        /// The number of lines written with AppendError.
        /// </summary>
        public int Errors { get; private set; }

        public void AppendLine()
        {
            AppendLine(0, string.Empty);
        }

        public void AppendLine(string text)
        {
            AppendLine(Indent, text);
        }

        public void AppendLine(int indent, string text)
        {
            File.AppendAllText(FullPath, new string(' ', 4 * Math.Max(indent, 0)) + text + Environment.NewLine);
        }

        public void AppendError(string text)
        {
            Errors++;
            AppendLine(text);
        }

        public void AppendCheckBoxValue(int indent, CheckBox checkBox)
        {
            AppendLine(indent, checkBox.Text + ": " + YesNo(checkBox.Checked));
        }

        public void AppendLabelValue(int indent, Label label, TextBox textBox)
        {
            AppendLine(indent, label.Text + ": " + textBox.Text);
        }

        public void AppendDateValue(int indent, Label label, DateTimePicker date)
        {
            AppendLine(indent, label.Text + ": " + date.Value.ToShortDateString());
        }

        public void AppendLabelRange(int indent, Label label, string from, TextBox thru)
        {
            AppendLine(indent, label.Text + ": " + from + " - " + thru.Text);
        }

        /// <summary>
        /// The range is written only when the box is checked, e.g. "Posting Journals Through
        /// Posting Sequence: Yes, 1 - 55".
        /// </summary>
        public void AppendCheckBoxRange(int indent, CheckBox checkBox, string from, TextBox thru)
        {
            string text = checkBox.Text + ": " + YesNo(checkBox.Checked);
            if (checkBox.Checked)
                text += ", " + from + " - " + thru.Text;
            AppendLine(indent, text);
        }

        public void AppendFiscalYearPeriod(int indent, Label label, TextBox year, TextBox period)
        {
            AppendLine(indent, label.Text + ": " + year.Text + "-" + period.Text);
        }

        private static string YesNo(bool value)
        {
            return value ? "Yes" : "No";
        }
    }
}
