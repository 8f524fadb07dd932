using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WelteTix.Hardware
{
    /// <summary>
    /// Reads this machine's hardware from what Linux exposes: /sys/class/dmi/id, /sys/block,
    /// /sys/class/drm and /proc/cpuinfo. A source that is absent leaves its list empty.
    /// </summary>
    public class HardwareInfo
    {
        public List<Motherboard> MotherboardList { get; } = new List<Motherboard>();
        public List<Drive> DriveList { get; } = new List<Drive>();
        public List<BIOS> BiosList { get; } = new List<BIOS>();
        public List<VideoController> VideoControllerList { get; } = new List<VideoController>();
        public List<CPU> CpuList { get; } = new List<CPU>();

        public HardwareInfo(bool useAsteriskInWMI)
        {
        }

        public void RefreshAll(bool includeNetworkAdapterRestOfInfo)
        {
            MotherboardList.Clear();
            DriveList.Clear();
            BiosList.Clear();
            VideoControllerList.Clear();
            CpuList.Clear();

            const string dmi = "/sys/class/dmi/id";
            if (Directory.Exists(dmi))
            {
                MotherboardList.Add(new Motherboard { Product = Read(dmi, "board_name"), Manufacturer = Read(dmi, "board_vendor"), SerialNumber = Read(dmi, "board_serial") });
                BiosList.Add(new BIOS { Name = Read(dmi, "bios_version"), Manufacturer = Read(dmi, "bios_vendor"), SerialNumber = Read(dmi, "product_serial"), ReleaseDate = Read(dmi, "bios_date") });
            }

            if (Directory.Exists("/sys/block"))
            {
                uint index = 0;
                foreach (string dir in Directory.GetDirectories("/sys/block").OrderBy(d => d))
                {
                    ulong.TryParse(Read(dir, "size"), out ulong sectors);
                    DriveList.Add(new Drive { Name = Path.GetFileName(dir), Index = index++, Size = sectors * 512, SerialNumber = Read(dir, "device/serial"), Manufacturer = Read(dir, "device/vendor"), Model = Read(dir, "device/model") });
                }
            }

            if (Directory.Exists("/sys/class/drm"))
            {
                foreach (string dir in Directory.GetDirectories("/sys/class/drm", "card?").OrderBy(d => d))
                    VideoControllerList.Add(new VideoController { Name = Path.GetFileName(dir), Manufacturer = Read(dir, "device/vendor"), VideoProcessor = Read(dir, "device/device") });
            }

            if (File.Exists("/proc/cpuinfo"))
            {
                var fields = File.ReadAllLines("/proc/cpuinfo").Where(l => l.Contains(":"))
                    .Select(l => l.Split(new[] { ':' }, 2)).Select(p => new[] { p[0].Trim(), p[1].Trim() }).ToList();
                string First(params string[] names) => fields.FirstOrDefault(f => names.Contains(f[0]))?[1] ?? string.Empty;
                uint logical = (uint)fields.Count(f => f[0] == "processor");
                uint.TryParse(First("cpu cores"), out uint cores);
                CpuList.Add(new CPU
                {
                    Name = First("model name", "Hardware"),
                    Manufacturer = First("vendor_id", "CPU implementer"),
                    NumberOfCores = cores == 0 ? logical : cores,
                    NumberOfLogicalProcessors = logical,
                    ProcessorId = First("cpu family", "CPU part") + First("model", "CPU variant") + First("stepping", "CPU revision")
                });
            }
        }

        private static string Read(string dir, string name)
        {
            try
            {
                return File.ReadAllText(Path.Combine(dir, name)).Trim();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }

    public class Motherboard
    {
        public string Product { get; set; }
        public string Manufacturer { get; set; }
        public string SerialNumber { get; set; }
    }

    public class Drive
    {
        public string Name { get; set; }
        public string SerialNumber { get; set; }
        public string Manufacturer { get; set; }
        public uint Index { get; set; }
        public ulong Size { get; set; }
        public string Model { get; set; }
    }

    public class BIOS
    {
        public string Name { get; set; }
        public string Manufacturer { get; set; }
        public string SerialNumber { get; set; }
        public string ReleaseDate { get; set; }
    }

    public class VideoController
    {
        public string Name { get; set; }
        public string Manufacturer { get; set; }
        public uint AdapterRAM { get; set; }
        public string VideoProcessor { get; set; }
    }

    public class CPU
    {
        public string Name { get; set; }
        public string Manufacturer { get; set; }
        public uint NumberOfCores { get; set; }
        public uint NumberOfLogicalProcessors { get; set; }
        public string ProcessorId { get; set; }
    }
}
