namespace LansaTra.FastClearHistory
{
    partial class Main
    {
        private void InitializeComponent()
        {
            this.btnRunQueue = new System.Windows.Forms.Button();
            this.btnClearQueue = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // btnRunQueue
            // 
            this.btnRunQueue.Location = new System.Drawing.Point(12, 12);
            this.btnRunQueue.Name = "btnRunQueue";
            this.btnRunQueue.Size = new System.Drawing.Size(100, 23);
            this.btnRunQueue.TabIndex = 0;
            this.btnRunQueue.Text = "Run Queue";
            this.btnRunQueue.UseVisualStyleBackColor = true;
            this.btnRunQueue.Click += new System.EventHandler(this.btnRunQueue_Click);
            // 
            // btnClearQueue
            // 
            this.btnClearQueue.Location = new System.Drawing.Point(118, 12);
            this.btnClearQueue.Name = "btnClearQueue";
            this.btnClearQueue.Size = new System.Drawing.Size(100, 23);
            this.btnClearQueue.TabIndex = 1;
            this.btnClearQueue.Text = "Clear Queue";
            this.btnClearQueue.UseVisualStyleBackColor = true;
            this.btnClearQueue.Click += new System.EventHandler(this.btnClearQueue_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 47);
            this.Controls.Add(this.btnRunQueue);
            this.Controls.Add(this.btnClearQueue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Main_Load);
            this.Shown += new System.EventHandler(this.Main_Shown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnRunQueue;
        private System.Windows.Forms.Button btnClearQueue;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
