/*
 * Finds other computers running this helper and lets them call each other. A background thread
 * broadcasts "ISBoxer:" plus this helper's name over UDP every five seconds. The same thread reads
 * the others' packets into a table keyed by name and raises OnComputersChanged when a new name
 * appears. Start also publishes MultiPCServer as a .NET Remoting singleton on a TCP channel,
 * through which another computer can load profiles, import boxes, start an export or edit the
 * InnerSpace config here. GetRemoteObject builds a proxy to a discovered computer's server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Threading;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using System.Collections;
using System.Runtime.Remoting;
using System.Net.Sockets;
using System.Net;
using System.Windows.Forms;

namespace ISBoxer_Toolkit
{
    public class RemoteException
    {
        public string Message { get; set; }
    }

    public class BeaconComputer
    {
        public string Hostname;
        public string IPAddress;
        public override string ToString()
        {
            return Hostname + " (" + IPAddress + ")";
        }
    }

    public class MultiPCBeacon
    {
        // appSettings of the program's config: where the beacon goes, the port this helper listens on (UDP beacon and
        // TCP remote calls), the port of the other computers' helpers, and the name this helper announces
        public static IPAddress BeaconAddress = IPAddress.Parse(Setting("MultiPCHelperBeaconAddress", "255.255.255.255"));
        public static int Port = int.Parse(Setting("MultiPCHelperPort", "10102"));
        public static int RemotePort = int.Parse(Setting("MultiPCHelperRemotePort", "10102"));
        public static string Name = Setting("MultiPCHelperName", Environment.MachineName);
        /// <summary>
        /// Returns the appSettings value for key, or the given default when the key is absent.
        /// </summary>
        static string Setting(string key, string value)
        {
            return System.Configuration.ConfigurationSettings.AppSettings[key] ?? value;
        }

        /// <summary>
        /// Keyed by announced name rather than address, so a computer whose address changes keeps
        /// one entry. Entries are never removed. Guarded by syncroot because the beacon thread
        /// writes it while other threads read it.
        /// </summary>
        Dictionary<String, BeaconComputer> Computers = new Dictionary<string, BeaconComputer>();
        /// <summary>
        /// Private, so the only instance is the one Instance creates.
        /// </summary>
        private MultiPCBeacon()
        {

        }

        /// <summary>
        /// Backing delegate, so the beacon thread can invoke it directly; handlers therefore run on
        /// that thread, not the UI thread.
        /// </summary>
        private EventHandler _OnComputersChanged;
        public event EventHandler OnComputersChanged
        {
            add
            {
                _OnComputersChanged += value;
            }
            remove
            {
                _OnComputersChanged -= value;
            }
        }

        object syncroot = new object();
        bool ShouldStop = false;
        Thread Thread;
        /// <summary>
        /// Returns early while a beacon thread exists. RegisterLocalServer has its own guard, so a
        /// Start after Stop does not register the channel twice.
        /// </summary>
        public void Start()
        {
            if (Thread != null)
                return;
            Thread = new Thread(BeaconThread);
            Thread.IsBackground = true;
            Thread.Name = "MultiPCBeacon";
            ShouldStop = false;
            Thread.Start();

            MultiPCServer.RegisterLocalServer();

            Program.GlobalSettings.LastMultiplePCHelperState = true;
        }

        public bool Started
        {
            get
            {
                return Thread != null;
            }
        }
        /// <summary>
        /// Clearing Thread makes Started false at once and lets a later Start create a new thread.
        /// The 100 ms wait covers about two 50 ms loop passes for the thread to see ShouldStop
        /// before it is aborted. The remoting channel stays registered.
        /// </summary>
        public void Stop()
        {
            if (Thread == null)
                return;
            ShouldStop = true;
            Thread t = Thread;
            Thread = null;
            Thread.Sleep(100);
            if (t.IsAlive)
                t.Abort();
            Program.GlobalSettings.LastMultiplePCHelperState = false;
        }

        /// <summary>
        /// Returns true only when a new name is added, which is what triggers the changed event.
        /// Its own name is skipped because its broadcast can reach its own listener. A known name
        /// just gets its address updated and returns false.
        /// </summary>
        bool AddComputer(String name, String ip)
        {
            if (name == Name)
                return false;
            lock (syncroot)
            {
                BeaconComputer bc;
                if (!Computers.TryGetValue(name, out bc))
                {
                    bc = new BeaconComputer { Hostname = name, IPAddress = ip };
                    Computers.Add(name, bc);
                    return true;
                }
                else
                {
                    bc.IPAddress = ip;
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns a copy made under the lock, so callers can enumerate it while the beacon thread
        /// adds entries. The BeaconComputer objects are shared, so their IPAddress can still change
        /// later.
        /// </summary>
        public List<BeaconComputer> GetComputers()
        {
            lock (syncroot)
            {
                List<BeaconComputer> l = new List<BeaconComputer>();
                foreach (KeyValuePair<string, BeaconComputer> pair in Computers)
                {
                    l.Add(pair.Value);
                }
                return l;
            }
        }

        void BeaconThread()
        {
            IPEndPoint ep = new IPEndPoint(BeaconAddress, RemotePort);
            UdpClient sender = new UdpClient();
            sender.EnableBroadcast = true;
            byte[] ba = Encoding.ASCII.GetBytes("ISBoxer:" + Name);
            UdpClient listener;
            try
            {
                // Binding fails when the port is already in use; the thread then ends without ever
                // broadcasting.
                listener = new UdpClient(Port);
            }
            catch
            {
                listener = null;
                MessageBox.Show("Could not start Multiple Computer Helper receiver on UDP port " + Port);
                return;
            }

            // MinValue makes the first pass send a beacon immediately.
            DateTime lastTime = DateTime.MinValue;

            bool doEvent;
            while (!ShouldStop)
            {
                DateTime currentTime = DateTime.Now;
                if (currentTime > lastTime.AddSeconds(5))
                {
                    try
                    {
                        // Send errors are ignored so that a passing network failure does not end
                        // the loop.
                        sender.Send(ba, ba.Length, ep);
                    }
                    catch
                    {

                    }
                    lastTime = currentTime;
                }
                doEvent = false;

                // Checking Available first drains every queued datagram without blocking in
                // Receive, so the loop keeps its 5 s send schedule.
                while (listener.Available > 0)
                {
                    try
                    {
                        
                        IPEndPoint receive = new IPEndPoint(IPAddress.Any, Port);
                        byte[] receiveBytes = listener.Receive(ref receive);
                        String str = Encoding.ASCII.GetString(receiveBytes);
                        // Substring(8) removes the 8-character "ISBoxer:" prefix, e.g.
                        // "ISBoxer:PC2" gives "PC2". The address is taken from the packet's
                        // sender.
                        if (str.StartsWith("ISBoxer:") && AddComputer(str.Substring(8),receive.Address.ToString()))
                        {
                            doEvent = true;
                        }
                    }
                    catch
                    {

                    }
                }
                // Raised at most once per pass, even when several new names arrived in it.
                if (doEvent && _OnComputersChanged != null)
                    _OnComputersChanged(this, new EventArgs());
                Thread.Sleep(50);
            }
            try
            {
                listener.Close();
            }
            catch { }
        }

        private static MultiPCBeacon _Instance;
        public static MultiPCBeacon Instance
        {
            get
            {
                // Created lazily on first access, without locking.
                if (_Instance == null)
                    _Instance = new MultiPCBeacon();
                return _Instance;
            }
        }
    }

    /// <summary>
    /// As a MarshalByRefObject, remote callers get a proxy and its methods run in this process on
    /// remoting threads, not the UI thread.
    /// </summary>
    public class MultiPCServer : MarshalByRefObject
    {
        private static bool PreviouslyRegistered = false;

        public void SetISBoxerToolkitProfile(string xml)
        {
            Program.LoadToolkitProfileFromXML(xml);
            // BeginInvoke moves the tree reset onto the UI thread and returns without waiting for
            // it.
            Program.MainForm.MainPage.BeginInvoke(new MethodInvoker(Program.MainForm.MainPage.ResetTree));
        }
        
        public void ExportAllToInnerSpace()
        {
            Program.MainForm.BeginInvoke(new MethodInvoker(Program.MainForm.RemoteExportToInnerSpace));
        }

        /// <summary>
        /// Any deserialize or import failure becomes false, so the caller gets a result instead of
        /// a remoted exception.
        /// </summary>
        public bool AddBox(string xml)
        {
            try
            {
                ISBoxer_Toolkit.Utils.Box b = ISBoxer_Toolkit.Utils.Box.Deserialize(xml);
                Program.ToolkitProfile.Import(b);
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a new Computer config wrapped in a Box and serialized. On failure the message
        /// box appears on this computer, and the caller receives null.
        /// </summary>
        public string GetComputer()
        {
            try
            {
                ISBoxer_Toolkit.Configs.Computer c = new ISBoxer_Toolkit.Configs.Computer();
                ISBoxer_Toolkit.Utils.Box b = ISBoxer_Toolkit.Utils.Box.BoxObject(c);
                return b.Serialize();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Sets "Enable Incoming" to "1" in the "Remote" set, adding it if missing, then stores
        /// InnerSpace.XML and reloads it. Stores even when the value was already "1". Does nothing
        /// without the config or the set, and all errors are swallowed.
        /// </summary>
        public void EnableIncomingUplink()
        {
            try
            {
                if(Program.InnerSpaceConfig != null)
                {
                    Set s = Program.InnerSpaceConfig.FindSet("Remote");
                    if(s != null)
                    {
                        Setting se = s.FindSetting("Enable Incoming");
                        if(se != null)
                        {
                            if (se.Value != "1")
                            {
                                se.Value = "1";
                            }
                            Program.InnerSpaceConfig.Store(Program.ISPath + "\\InnerSpace.XML");
                            Program.ReloadInnerSpaceConfig();
                        }
                        else
                        {
                            s.Add(new Setting("Enable Incoming","1"));
                            Program.InnerSpaceConfig.Store(Program.ISPath + "\\InnerSpace.XML");
                            Program.ReloadInnerSpaceConfig();
                        }
                    }
                }
            }
            catch
            {
                
            }
        }

        public static void RegisterLocalServer()
        {
            // PreviouslyRegistered is set only after success, so a failed registration is retried
            // on the next Start.
            if (PreviouslyRegistered)
                return;
            try
            {
                IDictionary props = new Hashtable();
                props["port"] = MultiPCBeacon.Port;
                props["timeout"] = 7500; // in milliseconds
                TcpChannel channel = new TcpChannel(props, null, null);

                ChannelServices.RegisterChannel(channel, false);
                // Singleton mode makes one server instance serve every client, at the URI
                // "MultiPCServer" that GetRemoteObject builds.
                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(MultiPCServer),
                    "MultiPCServer",
                    WellKnownObjectMode.Singleton);
                PreviouslyRegistered = true;
            }
            catch (Exception x)
            {
                MessageBox.Show("Multiple Computer Helper failed to start, there may already be an ISBoxer instance open with this enabled.\r\nException information: " + x.ToString());
            }
        }

        public static MultiPCServer GetRemoteObject(BeaconComputer bc)
        {
            return GetRemoteObject(bc.Hostname, bc.IPAddress);
        }

        public static MultiPCServer GetRemoteObject(string server, string ip)
        {
            try
            {
                MultiPCServer s = (MultiPCServer)Activator.GetObject(
                    typeof(MultiPCServer),
                    "tcp://" + ip + ":" + MultiPCBeacon.RemotePort + "/MultiPCServer");
                return s;
            }
            catch(Exception x)
            {
                //Fallback
                try
                {
                    MultiPCServer s = (MultiPCServer)Activator.GetObject(
                        typeof(MultiPCServer),
                        "tcp://" + server + ":" + MultiPCBeacon.RemotePort + "/MultiPCServer");
                    return s;
                }
                catch(Exception)
                {
                    MessageBox.Show(x.ToString());
                    return null;
                }
            }
        }
    }
}
