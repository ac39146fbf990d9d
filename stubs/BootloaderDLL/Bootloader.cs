// Stand-in for the outside BootloaderDLL that ConID1356's FormBootloader drives: a small
// working replacement with the members the form calls. It reads the device file, parses an
// Intel HEX file and talks to the module's bootloader over the serial port in plain text
// lines: "BL?" (bootloader version), "ID?" (device id and revision), "SW?" (firmware type and
// version, or "SW NONE"), "WR <address> <hex data>" for each data record and
// "END <byte count> <checksum>" to finish; the device answers "OK" to a write and an end.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace BootloaderDLL
{
    public class device
    {
        public int Id;
        public string name;
        public int revision;
    }

    public class SoftVersion
    {
        public int mletype;
        public int major;
        public int minor;
        public int build;
    }

    public class bootloader
    {
        public TextBox debugOutLocal;
        private readonly Dictionary<int, string> devices = new Dictionary<int, string>();

        /// <summary>
        /// One line of the device file: "id,name", the id in decimal or 0x hex; '#' starts a comment.
        /// </summary>
        public void ParseDeviceLine(string line, TextBox debugOut)
        {
            line = line.Split('#')[0].Trim();
            if (line.Length == 0)
                return;
            string[] fields = line.Split(',');
            int id;
            if (fields.Length < 2 || !TryParseNumber(fields[0].Trim(), out id))
            {
                Log(debugOut, "Bad device line: " + line);
                return;
            }
            devices[id] = fields[1].Trim();
        }

        public device ReadDevice(SerialPort port, TextBox debugOut)
        {
            string[] answer = Ask(port, "ID?", "ID", debugOut);
            int id, revision;
            if (answer == null || answer.Length < 3 || !TryParseNumber(answer[1], out id) || !int.TryParse(answer[2], out revision))
                return null;
            string name;
            if (!devices.TryGetValue(id, out name))
            {
                Log(debugOut, "Unknown device id " + id);
                return null;
            }
            return new device { Id = id, name = name, revision = revision };
        }

        public string GetVersionStr(SerialPort port, TextBox debugOut)
        {
            string[] answer = Ask(port, "BL?", "BL", debugOut);
            return answer == null || answer.Length < 2 ? "none" : answer[1];
        }

        public SoftVersion GetSoftVersionStr(SerialPort port, TextBox debugOut)
        {
            string[] answer = Ask(port, "SW?", "SW", debugOut);
            if (answer == null || answer.Length < 5)
                return null;
            return new SoftVersion { mletype = int.Parse(answer[1]), major = int.Parse(answer[2]), minor = int.Parse(answer[3]), build = int.Parse(answer[4]) };
        }

        /// <summary>
        /// Sends every data record of the Intel HEX file, then the byte count and the sum of the
        /// bytes; false on a bad file or when the device refuses or does not answer.
        /// </summary>
        public bool ProgramHexFile(string fileName, SerialPort port, TextBox debugOut, bool verbose)
        {
            uint upper = 0, count = 0, sum = 0;
            foreach (string text in File.ReadAllLines(fileName))
            {
                string line = text.Trim();
                if (line.Length == 0)
                    continue;
                byte[] record;
                if (line[0] != ':' || (line.Length & 1) == 0 || !TryParseHex(line.Substring(1), out record)
                    || record.Length != record[0] + 5)
                {
                    Log(debugOut, "Bad hex record: " + line);
                    return false;
                }
                byte check = 0;
                foreach (byte b in record)
                    check += b;
                if (check != 0)
                {
                    Log(debugOut, "Checksum error: " + line);
                    return false;
                }
                uint address = (uint)(record[1] << 8 | record[2]);
                switch (record[3])
                {
                    case 0x00:
                        string data = line.Substring(9, record[0] * 2);
                        if (verbose)
                            Log(debugOut, "Writing " + record[0] + " bytes at " + (upper + address).ToString("X8"));
                        if (Ask(port, "WR " + (upper + address).ToString("X8") + " " + data, "OK", debugOut) == null)
                            return false;
                        for (int i = 0; i < record[0]; i++)
                            sum += record[4 + i];
                        count += record[0];
                        break;
                    case 0x01:
                        return Ask(port, "END " + count + " " + sum.ToString("X8"), "OK", debugOut) != null;
                    case 0x02:
                        upper = (uint)(record[4] << 8 | record[5]) << 4;
                        break;
                    case 0x04:
                        upper = (uint)(record[4] << 8 | record[5]) << 16;
                        break;
                }
            }
            Log(debugOut, "Hex file has no end record");
            return false;
        }

        private string[] Ask(SerialPort port, string request, string expected, TextBox debugOut)
        {
            try
            {
                port.DiscardInBuffer();
                port.Write(request + "\n");
                string[] answer = port.ReadLine().Trim().Split(' ');
                if (answer[0] == expected)
                    return answer;
                Log(debugOut, request.Split(' ')[0] + " refused: " + string.Join(" ", answer));
            }
            catch (Exception exception)
            {
                Log(debugOut, request.Split(' ')[0] + " failed: " + exception.Message);
            }
            return null;
        }

        private void Log(TextBox debugOut, string message)
        {
            TextBox box = debugOut ?? debugOutLocal;
            if (box != null)
                box.AppendText(message + "\r\n");
        }

        private static bool TryParseNumber(string text, out int value)
        {
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
            return int.TryParse(text, out value);
        }

        private static bool TryParseHex(string text, out byte[] bytes)
        {
            bytes = new byte[text.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                if (!byte.TryParse(text.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                    return false;
            return true;
        }
    }
}
