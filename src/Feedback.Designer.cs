namespace TaldaFen
{
    partial class Feedback
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Feedback));
            btnCancel = new Button();
            btnSend = new Button();
            lblSendFeedBackTitle = new Label();
            lblSubject = new Label();
            lblComments = new Label();
            txbContent = new TextBox();
            txbSubject = new TextBox();
            ttpAll = new ToolTip(components);
            lblFrom = new Label();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(321, 442);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            ttpAll.SetToolTip(btnCancel, "Click to cancel and return to main menu");
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnSend
            // 
            btnSend.Location = new Point(134, 442);
            btnSend.Name = "btnSend";
            btnSend.Size = new Size(75, 23);
            btnSend.TabIndex = 2;
            btnSend.Text = "Send";
            ttpAll.SetToolTip(btnSend, "Click to send your feedback");
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += btnSend_Click;
            // 
            // lblSendFeedBackTitle
            // 
            lblSendFeedBackTitle.AutoSize = true;
            lblSendFeedBackTitle.Font = new Font("Segoe UI", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblSendFeedBackTitle.Location = new Point(12, 9);
            lblSendFeedBackTitle.Name = "lblSendFeedBackTitle";
            lblSendFeedBackTitle.Size = new Size(341, 30);
            lblSendFeedBackTitle.TabIndex = 4;
            lblSendFeedBackTitle.Text = "Send Feedback to IT and Developer";
            ttpAll.SetToolTip(lblSendFeedBackTitle, "Send Feedback to IT and Developer");
            // 
            // lblSubject
            // 
            lblSubject.AutoSize = true;
            lblSubject.Location = new Point(30, 78);
            lblSubject.Name = "lblSubject";
            lblSubject.Size = new Size(46, 15);
            lblSubject.TabIndex = 5;
            lblSubject.Text = "Subject";
            ttpAll.SetToolTip(lblSubject, "Please enter a subject");
            // 
            // lblComments
            // 
            lblComments.AutoSize = true;
            lblComments.Location = new Point(11, 104);
            lblComments.Name = "lblComments";
            lblComments.Size = new Size(66, 15);
            lblComments.TabIndex = 6;
            lblComments.Text = "Comments";
            ttpAll.SetToolTip(lblComments, "Please enter comments for IT and developer");
            // 
            // txbContent
            // 
            txbContent.Location = new Point(82, 104);
            txbContent.Multiline = true;
            txbContent.Name = "txbContent";
            txbContent.PlaceholderText = "Please enter comments for IT and developer";
            txbContent.ScrollBars = ScrollBars.Both;
            txbContent.Size = new Size(401, 323);
            txbContent.TabIndex = 30;
            ttpAll.SetToolTip(txbContent, "Please enter comments for IT and developer");
            // 
            // txbSubject
            // 
            txbSubject.Location = new Point(82, 75);
            txbSubject.Name = "txbSubject";
            txbSubject.PlaceholderText = "Please enter a subject";
            txbSubject.Size = new Size(401, 23);
            txbSubject.TabIndex = 31;
            ttpAll.SetToolTip(txbSubject, "Please enter a subject");
            // 
            // lblFrom
            // 
            lblFrom.AutoSize = true;
            lblFrom.Location = new Point(41, 50);
            lblFrom.Name = "lblFrom";
            lblFrom.Size = new Size(35, 15);
            lblFrom.TabIndex = 32;
            lblFrom.Text = "From";
            // 
            // Feedback
            // 
            AcceptButton = btnSend;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(504, 482);
            Controls.Add(lblFrom);
            Controls.Add(txbSubject);
            Controls.Add(txbContent);
            Controls.Add(lblComments);
            Controls.Add(lblSubject);
            Controls.Add(lblSendFeedBackTitle);
            Controls.Add(btnCancel);
            Controls.Add(btnSend);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Feedback";
            Text = "Feedback";
            FormClosed += Feedback_FormClosed;
            Load += Feedback_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Button btnCancel;
        private Button btnSend;
        private Label lblSendFeedBackTitle;
        private Label lblSubject;
        private Label lblComments;
        private TextBox txbContent;
        private TextBox txbSubject;
        private ToolTip ttpAll;
        private Label lblFrom;
    }
}
