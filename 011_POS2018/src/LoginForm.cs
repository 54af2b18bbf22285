/*
 * Builds its three controls in code and runs the login on a click or on Enter. One MySqlCommand
 * first runs a parameterized credential count. It is then cleared and reused to load the system
 * options, and finally it is handed to MDIParent1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace POS2018
{
    /// <summary>
    /// The first window: checks the user's name and password against the users table of the database in the
    /// ConnectionString setting, loads the system options and opens the main window.
    /// </summary>
    public class LoginForm : Form
    {
        private TextBox userText = new TextBox { Location = new Point(20, 20), Width = 200 };
        private TextBox passwordText = new TextBox { Location = new Point(20, 50), Width = 200, UseSystemPasswordChar = true };
        private Button loginButton = new Button { Location = new Point(20, 80), Width = 200, Text = "دخول" };

        public LoginForm()
        {
            Text = "POS2018";
            ClientSize = new Size(240, 120);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { userText, passwordText, loginButton });
            AcceptButton = loginButton;
            loginButton.Click += loginButton_Click;
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            SellByBarcode.connectionString = Properties.Settings.Default.ConnectionString;
            var cmd = new MySqlCommand();
            // ExecuteScalar below needs cmd bound to an open connection, and only tryOpenConn is
            // given that connection. So connectionString must be set first and this call must come
            // before any query.
            SellByBarcode.tryOpenConn(new MySqlConnection(SellByBarcode.connectionString), cmd);
            cmd.CommandText = "SELECT count(*) FROM users WHERE userstring = @user AND userpassword = @password;";
            cmd.Parameters.AddWithValue("@user", userText.Text);
            cmd.Parameters.AddWithValue("@password", passwordText.Text);
            if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
            {
                MessageBox.Show("اسم المستخدم أو كلمة المرور غير صحيحة");
                return;
            }
            // The user and password parameters are removed before the command is reused for the
            // options query.
            cmd.Parameters.Clear();
            cmd.CommandText = "SELECT optiondesc, optionval FROM systemoptions;";
            using (MySqlDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                    SellByBarcode.OptionsHash[reader.GetString(0)] = reader.GetString(1);
            // ShowDialog blocks until the main window closes, and only then does the login form
            // close.
            Hide();
            new MDIParent1(cmd).ShowDialog();
            Close();
        }
    }
}
