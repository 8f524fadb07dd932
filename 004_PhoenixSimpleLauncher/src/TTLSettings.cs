using MetroFramework.Forms;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace PhoenixSimpleLauncher {
    // Shown for 25 to Life after the main form hides: edit the launch options, then Play.
    public class TTLSettings : MetroForm {
        private TextBox textBox1;
        private Button button1;

        public TTLSettings() {
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.textBox1.Location = new System.Drawing.Point(20, 30);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(260, 23);
            this.textBox1.Text = GameHandler.args;
            this.button1.Location = new System.Drawing.Point(20, 65);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(260, 30);
            this.button1.Text = "Play";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.ClientSize = new System.Drawing.Size(300, 115);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Name = "TTLSettings";
            this.Resizable = false;
            this.Style = MetroFramework.MetroColorStyle.Orange;
            this.Text = "25 to Life settings";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.FormClosed += (sender, e) => Application.Exit();
        }

        private void button1_Click(object sender, EventArgs e) {
            var startInfo = new ProcessStartInfo(Path.Combine(Filesystems.clientpath + @"/Ttl", GameHandler.gameexe)) {
                Arguments = textBox1.Text,
                WorkingDirectory = Filesystems.clientpath + @"/Ttl"
            };
            Process.Start(startInfo);
            Close();
        }
    }
}
