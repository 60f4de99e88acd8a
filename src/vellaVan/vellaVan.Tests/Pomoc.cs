using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace vellaVan.Tests
{
    // Starts the SQL Server stand-in with the program's schema, fresh for the test run.
    public class Posluzitelj : IDisposable
    {
        /// <summary>
        /// Walks up to the first folder that holds a stubs folder: /r/src/x/bin/ is checked first,
        /// then trimmed to /r/src/x/bin, and its parent /r/src/x is checked next.
        /// </summary>
        public static readonly string Korijen = Korijenska(AppDomain.CurrentDomain.BaseDirectory);
        readonly Process proces;

        public Posluzitelj()
        {
            proces = Process.Start(new ProcessStartInfo("dotnet", "\"" + Path.Combine(Korijen, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll") + "\" \"" + Path.Combine(Korijen, "src/vellaVan/vellaVan.sql") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            if (proces.StandardOutput.ReadLine() == null) throw new InvalidOperationException("The SQL Server stand-in did not start: is port 1433 taken?");
        }

        public void Dispose() { proces.Kill(); }

        static string Korijenska(string dir) => Directory.Exists(Path.Combine(dir, "stubs")) ? dir : Korijenska(Path.GetDirectoryName(dir.TrimEnd('/')));
    }

    [CollectionDefinition("Baza")]
    public class BazaKolekcija : ICollectionFixture<Posluzitelj> { }

    static class Pomoc
    {
        // Runs akcija; every message box that opens meanwhile is read and answered with the next of odgovori (OK when they run out).
        public static List<string> Odgovori(Action akcija, params DialogResult[] odgovori)
        {
            var poruke = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            // Ticks come only while this thread's messages are pumped, as inside a message box's
            // modal loop or in Pumpaj, so a box is reached while akcija is still blocked on it.
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    poruke.Add((string)Polje(box, "msgbox_text"));
                    // Count already includes this box, so box n takes odgovori[n-1]: given only
                    // No, the first box gets No and the second gets OK.
                    var odgovor = poruke.Count <= odgovori.Length ? odgovori[poruke.Count - 1] : DialogResult.OK;
                    ((Button[])Polje(box, "buttons")).First(b => b != null && b.Text == odgovor.ToString()).PerformClick();
                }
            };
            timer.Start();
            // Pumpaj afterwards catches boxes that open just after akcija returns.
            try { akcija(); Pumpaj(); }
            finally { timer.Dispose(); }
            return poruke;
        }

        public static void Pumpaj()
        {
            for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(20); }
        }

        // A key pressed in a focused control, through the control's key handling as the message loop runs it.
        public static void Tipka(Control kontrola, Keys tipka)
        {
            // 0x100 is WM_KEYDOWN, with the key code as wParam.
            var poruka = Message.Create(kontrola.Handle, 0x100, (IntPtr)tipka, IntPtr.Zero);
            // Keys that the control or its form uses before dispatch, such as dialog keys, stop
            // here; the rest reach the protected WndProc, which raises KeyDown.
            if (kontrola.PreProcessControlMessage(ref poruka) != PreProcessControlState.MessageProcessed)
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(kontrola, new object[] { poruka });
            Pumpaj();
        }

        // A click (or double-click) on a row of a grid, through the grid's own mouse events.
        public static void Klik(DataGridView tablica, int red, int klikova = 1)
        {
            tablica.CurrentCell = tablica.Rows[red].Cells[1];
            var dogadaj = new DataGridViewCellMouseEventArgs(1, red, 0, 0, new MouseEventArgs(MouseButtons.Left, klikova, 0, 0, 0));
            typeof(DataGridView).GetMethod(klikova == 2 ? "OnCellMouseDoubleClick" : "OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tablica, new object[] { dogadaj });
            Pumpaj();
        }

        public static T Kontrola<T>(Control forma, string ime) where T : Control => (T)forma.Controls.Find(ime, true).Single();

        public static object Polje(object o, string ime) =>
            o.GetType().GetField(ime, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Each call opens its own connection, so it runs outside any transaction of the program.
        /// </summary>
        public static object Sql(string baza, string sql)
        {
            using (var kon = new SqlConnection(ConfigurationManager.ConnectionStrings[baza].ConnectionString))
            {
                kon.Open();
                return new SqlCommand(sql, kon).ExecuteScalar();
            }
        }
    }
}
