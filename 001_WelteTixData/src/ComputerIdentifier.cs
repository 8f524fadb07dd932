/*
 * Builds a hardware fingerprint string for the machine. The static constructor takes one snapshot
 * of hardware details. Generate then turns each motherboard, drive, BIOS, video controller and CPU
 * entry into a pipe-separated record and joins them in that order. It hashes the joined text with
 * SHA-1 and formats the digest as dash-grouped uppercase hex. The result is kept in LastID and
 * also returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using WelteTix.Hardware;

namespace WelteTix.Data
{
    public class ComputerIdentifier
    {
        /// <summary>
        /// Empty until the first successful Generate. A failed Generate leaves the previous value
        /// in place.
        /// </summary>
        public static string LastID { get; private set; } = String.Empty;

        public static HardwareInfo HardwareInfo;

        /// <summary>
        /// Hardware is queried once, when the type is first used. Generate reads these lists
        /// without refreshing them, so repeated calls reflect this snapshot unless other code
        /// refreshes or replaces the public HardwareInfo field.
        /// </summary>
        static ComputerIdentifier()
        {
            HardwareInfo = new HardwareInfo(true);
            HardwareInfo.RefreshAll(true);
        }

        public static string Generate()
        {
            try
            {
                List<string> stringList = new List<string>();
                foreach (Motherboard motherboard in HardwareInfo.MotherboardList)
                    stringList.Add(motherboard.Product + "|" + motherboard.Manufacturer + "|" + motherboard.SerialNumber);
                foreach (Drive drive in HardwareInfo.DriveList)
                    stringList.Add(drive.Name + "|" + drive.SerialNumber + "|" + drive.Manufacturer + "|" + drive.Index.ToString() + "|" + drive.Size.ToString() + "|" + drive.Model);
                foreach (BIOS bios in HardwareInfo.BiosList)
                    stringList.Add(bios.Name + "|" + bios.Manufacturer + "|" + bios.SerialNumber + "|" + bios.ReleaseDate);
                foreach (VideoController videoController in HardwareInfo.VideoControllerList)
                    stringList.Add(videoController.Name + "|" + videoController.Manufacturer + "|" + videoController.AdapterRAM.ToString() + "|" + videoController.VideoProcessor);
                foreach (CPU cpu in HardwareInfo.CpuList)
                    stringList.Add(cpu.Name + "|" + cpu.Manufacturer + "|" + cpu.NumberOfCores.ToString() + "|" + cpu.NumberOfLogicalProcessors.ToString() + "|" + cpu.ProcessorId);
                // Records are joined with no separator, so only the pipes inside each record mark
                // field boundaries. Changing the loop order above changes the hash for the same
                // hardware.
                string hash = GetHash(string.Join(string.Empty, stringList.ToArray()));
                LastID = hash;
                return hash;
            }
            catch (Exception)
            {
                // Any failure while reading hardware fields or hashing yields this fixed text
                // instead of an exception, and LastID is not updated.
                return "EXCEPTION";
            }
        }

        private static string GetHash(string data)
        {
            using (var sha1 = SHA1.Create())
            {
                // Encoding.Default differs between runtimes and system code pages, so identical
                // hardware text containing non-ASCII characters can hash differently across them.
                byte[] bt = sha1.ComputeHash(Encoding.Default.GetBytes(data));
                return GetHexString(bt);
            }
        }

        private static string GetHexString(IList<byte> bt)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < bt.Count; i++)
            {
                byte b = bt[i];
                int n, n1, n2;
                n = b;
                n1 = n & 15;
                // Splits the byte into high and low nibbles. For example, 0xAB gives n2 = 10,
                // which becomes 'A', and n1 = 11, which becomes 'B'. Values 0 to 9 are appended as
                // digits.
                n2 = (n >> 4) & 15;
                if (n2 > 9)
                    sb.Append(((char)(n2 - 10 + 65)).ToString(CultureInfo.InvariantCulture));
                else
                    sb.Append(n2.ToString(CultureInfo.InvariantCulture));
                if (n1 > 9)
                    sb.Append(((char)(n1 - 10 + 65)).ToString(CultureInfo.InvariantCulture));
                else
                    sb.Append(n1.ToString(CultureInfo.InvariantCulture));
                // A dash goes after every second byte except the last. The 20-byte SHA-1 digest
                // therefore becomes ten groups of four hex characters separated by nine dashes.
                if ((i + 1) != bt.Count && (i + 1) % 2 == 0)
                    sb.Append("-");
            }
            return sb.ToString();
        }

    }
}
