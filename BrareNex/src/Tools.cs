/*
 * Converts between byte arrays and uppercase hex text. It also reads hardware identifiers through
 * WMI: the first processor's ProcessorId, the volume serial of drive C, and a physical disk serial
 * number. Each WMI getter queries on every read and keeps no state.
 */
using System;

using System.Management;
using System.Collections;
using System.Globalization;


namespace BrareNex
{
	/// <summary>
	/// Summary description for Tools.
	/// </summary>
	public static class Tools
	{
		/// <summary>
		/// Reads two characters per byte, high nibble first, ignoring case; for example, "1f" gives
		/// 1*16 + 15 = 31. A trailing odd character is ignored. A high-nibble character outside
		/// 0-9/A-F gives 0, and a bad low-nibble character adds nothing.
		/// </summary>
		public static byte[] ToBinary(string sHexAscii)
		{
			sHexAscii = sHexAscii.ToUpper(CultureInfo.InvariantCulture);

			byte[] buffer = new byte[sHexAscii.Length / 2];

			for(int i = 0; i < sHexAscii.Length / 2; ++i)
			{
				if((sHexAscii[i * 2] >= '0') && (sHexAscii[i * 2] <= '9'))
					buffer[i] = (byte)((sHexAscii[i * 2] - 0x30) * 0x10);
				else if((sHexAscii[i * 2] >= 'A') && (sHexAscii[i * 2] <= 'F'))
					buffer[i] = (byte)((sHexAscii[i * 2] - 0x41 + 10) * 0x10);
				else 
					buffer[i] = 0;

				if((sHexAscii[i * 2 + 1] >= '0') && (sHexAscii[i * 2 + 1] <= '9'))
					buffer[i] += (byte)(sHexAscii[i * 2 + 1] - 0x30);
				else if((sHexAscii[i * 2 + 1] >= 'A') && (sHexAscii[i * 2 + 1] <= 'F'))
					buffer[i] += (byte)(sHexAscii[i * 2 + 1] - 0x41 + 10);
			}

			return buffer;
		}

		/// <summary>
		/// Inverse of ToBinary: each byte becomes two uppercase digits. For example, 31 gives
		/// quotient 1 and remainder 15, so the output is "1F". Empty input returns an empty string.
		/// </summary>
		public static string ToHexAscii(byte[] buffer)
		{
			string res = "";
			byte quotient, remainder;

			for(int i = 0; i < buffer.Length; ++i)
			{
				quotient = (byte)(buffer[i] / 16);
				remainder = (byte)(buffer[i] % 16);

				if(quotient < 10) res += (char)(0x30 + quotient); 
				else res += (char)(0x41 + quotient - 10);

				if(remainder < 10) res += (char)(0x30 + remainder);
				else res += (char)(0x41 + remainder - 10);
			}

			return res;
		}

		public static string CpuId
		{
			get
			{
				string res = "";
				ManagementClass mc = new ManagementClass("Win32_Processor");
				ManagementObjectCollection moc = mc.GetInstances();

				foreach (ManagementObject mo in moc)
				{
					// Keeps only the first processor's ProcessorId and returns an empty string if
					// WMI lists no processor.
					if(res.Length == 0) 
						res = mo.Properties["ProcessorId"].Value.ToString();
				}

				return res;
			}
		}

		public static string HddSN
		{
			get
			{
				string strDrive = "C";
				// Only drive C: is queried, addressed by its DeviceID key.
				ManagementObject disk = new ManagementObject("Win32_LogicalDisk.DeviceID=\""+ strDrive +":\"");
				disk.Get();
				return disk["VolumeSerialNumber"].ToString();
			}
		}

		public static string HddId
		{
			get
			{
				// Disk models and interface types are collected, but they only bound how many
				// physical-media entries are read.
				ArrayList listHD = new ArrayList();
				ManagementObjectSearcher groupHD = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
				HardDrive oHD;

				foreach(ManagementObject mHD in groupHD.Get())
				{
					oHD = new HardDrive();
					oHD.Model = mHD["Model"].ToString();
					oHD.Type = mHD["InterfaceType"].ToString();
					listHD.Add(oHD);
				}

				groupHD = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
				int i = 0;
				string s = "";

				foreach(ManagementObject mHD in groupHD.Get())
				{
					// Pairs media entries with drives by enumeration position and stops once every
					// listed drive has been paired.
					if(i >= listHD.Count)
						break;

					oHD = (HardDrive)listHD[i];

					if(mHD["SerialNumber"] == null) 
						oHD.SerialNo = "None"; 
					else
						s = oHD.SerialNo = mHD["SerialNumber"].ToString().ToUpper(CultureInfo.InvariantCulture).Trim();

					i++;
				}

				// Returns the last non-null serial seen, uppercased and trimmed, or an empty
				// string if none was found. The "None" entries never reach s.
				return s;
			}
		}
	}
}
