/*
 * Reads the listening port from Config.ini and starts a self-hosted OWIN Web API configured by
 * Startup. It keeps serving until the console reads input.
 */
using System;
using System.Text;
using Microsoft.Owin.Hosting;
using System.Runtime.InteropServices;

namespace Pos_Device_Service
{
    class Program
    {

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPrivateProfileString(string section, string key, string defaultValue,
     StringBuilder value, int size, string filePath);
        static void Main()
        {
            StringBuilder temp = new StringBuilder(512);
            // The relative path resolves against the current directory. If the key is not found,
            // the port defaults to "9000".
            GetPrivateProfileString("Config", "Port", "9000", temp , temp.Capacity, ".\\Config.ini");

            string port = temp.ToString();

            string baseAddress = string.Format("http://127.0.0.1:{0}/", port);
            WebApp.Start<Startup>(baseAddress);
            Console.WriteLine("..: PeldaVex Rest API V1.0.0 :.. ");
            Console.WriteLine(baseAddress);
            // This blocks Main. Once it returns, the process exits and the host stops.
            Console.Read();
        }


        public object MimeMapping { get; private set; }
    }
}
