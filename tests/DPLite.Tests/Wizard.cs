/*
 * Drives the deploy form inside the test process. The constructor starts an ArmServer on a free
 * loopback port with seed.json's data, points AZURE_RESOURCE_MANAGER_URL at it, shows the form and
 * waits until the region list fills. Tests then read and set the form's private controls by field
 * name and let queued UI work run through Pump and WaitFor. Meanwhile a timer closes every message
 * box and records its caption.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using AzureResourceManager;
using DeliverPointAzureDeploy;

namespace DPLite.Tests
{
    /// <summary>
    /// The deploy wizard on the X display, shown and signed in against a fresh Azure Resource
    /// Manager stand-in seeded from its seed.json. Its private controls are reached by reflection.
    /// </summary>
    internal sealed class Wizard : IDisposable
    {
        public readonly ArmServer Arm;
        public readonly DeployDPServer Form;

        /// <summary>
        /// The caption of each message box the wizard showed (a MessageBoxForm under Mono), each answered
        /// </summary>
        public readonly List<string> MessageBoxes = new List<string>();

        /// <summary>
        /// A Windows Forms timer fires on this thread, so it only closes boxes while Pump or
        /// WaitFor runs the message loop.
        /// </summary>
        private readonly Timer answerer = new Timer { Interval = 50 };

        public Wizard()
        {
            // Listening on port 0 lets the system pick a free port, which is released again so
            // ArmServer can bind it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Arm = new ArmServer(port, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json")));
            Arm.Start();
            Environment.SetEnvironmentVariable("AZURE_RESOURCE_MANAGER_URL", $"http://127.0.0.1:{port}/");
            // Continuations captured on this thread are posted to its message queue, so they run
            // inside Pump rather than on another thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            answerer.Tick += (sender, e) =>
            {
                // Forms are matched by type name and copied with ToList, because closing a form
                // changes OpenForms during the loop.
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    MessageBoxes.Add(box.Text);
                    box.Close();
                }
            };
            answerer.Start();
            Form = new DeployDPServer();
            Form.Show();
            WaitFor(() => Get<ComboBox>("comboBoxRegion").Items.Count > 0);
        }

        /// <summary>
        /// A wrong name finds no field and ends in a NullReferenceException; a wrong T ends in an
        /// InvalidCastException.
        /// </summary>
        public T Get<T>(string name) => (T)typeof(DeployDPServer).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);

        public string Text(string name) => Get<Control>(name).Text;

        public int Page => Get<TabControl>("tabControlMain").SelectedIndex;

        public void Next() => Get<Button>("buttonNext").PerformClick();

        public void Type(string textBox, string text)
        {
            Get<Control>(textBox).Text = text;
            Pump();
        }

        public void Pick(string comboBox, string display)
        {
            var box = Get<ComboBox>(comboBox);
            // FindStringExact gives -1 for an unknown entry, which clears the selection instead of
            // failing.
            box.SelectedIndex = box.FindStringExact(display);
            Pump();
        }

        /// <summary>
        /// Runs the form's queued work until the condition holds
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            var end = DateTime.UtcNow.AddSeconds(30);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("The wizard did not get there in time.");
                Pump();
                Thread.Sleep(10);
            }
        }

        public static void Pump()
        {
            // Several passes let handlers that queue further work finish it within one Pump.
            for (var i = 0; i < 20; i++)
                Application.DoEvents();
        }

        public void Dispose()
        {
            // The timer goes first so no tick runs while the form is being disposed.
            answerer.Dispose();
            Form.Dispose();
            Arm.Dispose();
        }
    }
}
