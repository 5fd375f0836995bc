// A STAND-IN FOR A DEVICE, not part of the program. These machines have no air-conditioning unit
// and no COM port, so this small program plays a few units on channel 0 at the far end of a pty
// pair (see start.sh): outdoor 10.00.00, indoor 20.00.00-02 and EHS 21.00.10-11. It knows nothing
// of the program beyond the wire. Every second each unit reports its values; every request sent
// to one of its units or broadcast is answered from the state kept in memory: values written are
// read back, an EEPROM download is stored and its CRC checked, an address change moves the unit,
// firmware blocks are stored and the CRC check is answered from them, the error history is
// answered from the records held. Framing is the project's own NPacket.
// Usage: mono StandInUnit.exe <pty path>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using TalbeNia.Shared;
using TalbeNia.Shared.NASA;

namespace TalbeNia.StandIn
{
	/// <summary>One unit on the line and what it holds.</summary>
	class Unit
	{
		public NAddress Address;
		public readonly Dictionary<ushort, int> Values = new Dictionary<ushort, int>();
		public readonly Dictionary<ushort, byte[]> Structures = new Dictionary<ushort, byte[]>();
		public int RoomTemp;
		/// <summary>EEPROM download: [contentType, lenH, lenL, crcH, crcL] as announced, and the data.</summary>
		public byte[] EepromHeader, Eeprom = new byte[0];
		/// <summary>Boot loader: receiving firmware blocks, and the blocks received.</summary>
		public bool UpdateMode;
		public readonly List<byte> Image = new List<byte>();
		public readonly List<byte[]> History = new List<byte[]>();

		public Unit(byte cls, byte address) { Address = new NAddress(cls, 0, address); }
		public bool IsIndoor { get { return Address.Class == NAddress.AddressClass.Indoor || Address.Class == NAddress.AddressClass.ExtendedIndoorUnit_X20; } }
		public int Get(ushort n) { int v; Values.TryGetValue(n, out v); return v; }
	}

	static class StandInUnit
	{
		const int Hp = 12;
		static readonly object _lock = new object();
		static readonly List<Unit> _units = new List<Unit>();
		static readonly Crc16Ccitt _crc = new Crc16Ccitt(InitialCrcValue.Zeros);
		/// <summary>Option content type of an EEPROM download -> the option structure it becomes.</summary>
		static readonly Dictionary<byte, ushort> _optionOf = new Dictionary<byte, ushort> { { 1, 0x0608 }, { 2, 0x0609 }, { 3, 0x060B }, { 5, 0x060A } };
		// The outdoor unit's cycle, as its sensors read it: °C, pressures in 0.1 bar, Hz, A.
		static int _outdoorTemp = 31, _condOut = 42, _discharge = 78, _suction = 12, _highPressure = 285, _lowPressure = 92;
		static readonly int[] _compFreq = { 58, 52 }, _compCurrent = { 9, 8 };
		static Stream _output;
		static byte _reportNumber;

		static void Main(string[] args)
		{
			if (args.Length != 1) { Console.Error.WriteLine("usage: StandInUnit <pty path>"); Environment.Exit(2); }
			Setup();
			using (var input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
			{
				_output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
				Console.WriteLine("stand-in units " + string.Join(" ", _units.Select(u => u.Address)) + " on " + args[0]);
				new Thread(ReportLoop) { IsBackground = true }.Start();
				var pending = new List<byte>();
				byte[] chunk = new byte[4096];
				int count;
				while ((count = input.Read(chunk, 0, chunk.Length)) > 0)
				{
					for (int i = 0; i < count; i++)
					{
						pending.Add(chunk[i]);
						if (chunk[i] == NPacket.End) TakeFrame(pending);
						if (pending.Count > NPacket.MaxSize) pending.RemoveAt(0);
					}
				}
			}
		}

		static void Setup()
		{
			Unit outdoor = new Unit(0x10, 0x00);
			outdoor.Values[0x8229] = 240;                // EEV2 and EEV1 positions
			outdoor.Values[0x822A] = 480;
			outdoor.Values[0x0410] = 8000 + Hp;          // model number, as MSG_MODEL reads it
			outdoor.Values[0x0013] = 1;                  // boot loader reset type: SystemResetEraseData
			_units.Add(outdoor);
			for (byte i = 0; i < 3; i++)
			{
				Unit indoor = new Unit(0x20, i) { RoomTemp = 24 + i };
				indoor.Values[0x4160] = 30 + 15 * i;
				indoor.Values[0x40BD] = 0;
				indoor.Values[0x4418] = 1 | (240 << 16);     // cool, auto fan, 24.0 °C
				indoor.Values[0x40D5] = 0;
				indoor.Values[0x441B] = 4 | (220 << 16);     // heat, auto fan, 22.0 °C
				indoor.Values[0x4217] = 300 + 50 * i;
				for (ushort n = 0x0608; n <= 0x060B; n++)
					indoor.Structures[n] = new byte[] { (byte)(n & 0xFF), (byte)indoor.Get(0x4160), i, 0, 0, 0, 0, 0, 0, 0 };
				_units.Add(indoor);
			}
			foreach (int model in new[] { 112, 125 })
			{
				Unit ehs = new Unit(0x21, (byte)(0x10 + _units.Count(u => u.Address.Class == NAddress.AddressClass.ExtendedIndoorUnit_X20))) { RoomTemp = 21 };
				ehs.Values[0x4160] = model;
				ehs.Values[0x4254] = model < 120 ? 550 : 650;   // FSV water out upper / lower, room upper / lower, 0.1 °C
				ehs.Values[0x4255] = 250;
				ehs.Values[0x4256] = 300;
				ehs.Values[0x4257] = 180;
				_units.Add(ehs);
			}
			// Three faults the outdoor unit has logged, each a snapshot of the cycle with the cause in it.
			outdoor.History.Add(Record(5400, 416, 0, _discharge + 45, _lowPressure, -1));
			outdoor.History.Add(Record(3600, 410, 0, _discharge, 15, -1));
			outdoor.History.Add(Record(1800, 121, 0x20 | 1, _discharge, _lowPressure, 1));   // room sensor of 20.00.01 open
		}

		/// <summary>One 488-byte error record: 8 common bytes, 4 outdoor blocks of 44, 64 indoor blocks of 4, 16 blocks of 3.</summary>
		static byte[] Record(int time, int code, int errorUnit, int discharge, int lowPressure, int brokenSensor)
		{
			byte[] r = Enumerable.Repeat((byte)0xFF, 488).ToArray();
			Put16(r, 0, time); Put16(r, 2, Hp); Put16(r, 4, code);
			r[6] = (byte)errorUnit;
			r[7] = (byte)(_outdoorTemp > 20 ? 1 : 2);
			int o = 8;
			byte[] block = { 2, Hp * 96 / 10, Hp, 2, 7, (byte)(_compFreq[0] + 2), (byte)(_compFreq[0] + 1), (byte)_compFreq[0],
				(byte)(_compFreq[1] + 2), (byte)(_compFreq[1] + 1), (byte)_compFreq[1] };
			block.CopyTo(r, o);
			Put16(r, o + 14, _highPressure); Put16(r, o + 16, lowPressure);
			r[o + 18] = (byte)discharge; r[o + 19] = (byte)(discharge - 4); r[o + 21] = (byte)(discharge - 8); r[o + 22] = (byte)(discharge - 11);
			r[o + 24] = (byte)_compCurrent[0]; r[o + 25] = (byte)_compCurrent[1];
			new[] { _outdoorTemp, _condOut, _condOut - 3, _suction, _suction + 3, _suction + 8 }.Select(t => (byte)(sbyte)t).ToArray().CopyTo(r, o + 30);
			r[o + 36] = (byte)(_units[0].Get(0x822A) / 10); r[o + 37] = (byte)(_units[0].Get(0x8229) / 10);
			r[o + 40] = 2 | 4; r[o + 41] = 0; r[o + 42] = 0; r[o + 43] = (byte)(_suction + 1);
			foreach (Unit u in _units.Where(u => u.Address.Class == NAddress.AddressClass.Indoor))
			{
				int i = 184 + 4 * u.Address.Address, room = u.Address.Address == brokenSensor ? -40 : u.RoomTemp;
				r[i] = (byte)(sbyte)room; r[i + 1] = (byte)(u.RoomTemp - 12); r[i + 2] = (byte)(u.RoomTemp - 8); r[i + 3] = (byte)(u.Get(0x4217) / 10);
			}
			return r;
		}

		static void Put16(byte[] b, int at, int v) { b[at] = (byte)v; b[at + 1] = (byte)(v >> 8); }

		/// <summary>At an end byte, try every earlier start byte until NPacket accepts the bytes, as the program's tokenizer does.</summary>
		static void TakeFrame(List<byte> pending)
		{
			for (int s = 0; s < pending.Count; s++)
			{
				if (pending[s] != NPacket.Start) continue;
				byte[] frame = pending.GetRange(s, pending.Count - s).ToArray();
				if (!NPacket.CheckValidPacket(frame)) continue;
				pending.Clear();
				Handle(NPacket.Decode(frame));
				return;
			}
		}

		static void Send(NPacket packet)
		{
			byte[] bytes = packet.Encode();
			lock (_output) { _output.Write(bytes, 0, bytes.Length); _output.Flush(); }
		}

		static void ReportLoop()
		{
			while (true)
			{
				List<NPacket> reports = new List<NPacket>();
				lock (_lock)
				{
					foreach (Unit u in _units)
					{
						NPacket p = new NPacket { Sa = u.Address, Da = NAddress.AllBroadCast, DataType = NDataType.NONE };
						p.Command.PacketType = NPacketType.REPORT;
						p.Command.PacketNumber = _reportNumber++;
						if (u.Address.Class == NAddress.AddressClass.OutdoorUnit)
							p.MessageSetList.AddRange(new[] { Stored(u, 0x8410), Stored(u, 0x8411) });
						p.MessageSetList.AddRange(u.Values.Where(kv => kv.Key >= 0x4000).Select(kv => new NMessageSet(kv.Key, kv.Value)));
						p.MessageSetList.AddRange(u.Structures.Where(kv => kv.Key >= 0x0608 && kv.Key <= 0x060B).Select(kv => new NMessageSet(kv.Key) { Structure = kv.Value }));
						reports.Add(p);
					}
				}
				foreach (NPacket p in reports) Send(p);
				Thread.Sleep(1000);
			}
		}

		/// <summary>The units a destination names. fe.ff.ff (the unit on the line) and b0.ff.ff (modules) are the outdoor unit.</summary>
		static List<Unit> Targets(NAddress da)
		{
			if (da.Class == NAddress.AddressClass.Self || da.Class == NAddress.AddressClass.Module)
				return _units.Where(u => u.Address.Class == NAddress.AddressClass.OutdoorUnit).ToList();
			return _units.Where(u => (da.Class == NAddress.AddressClass.All || da.Class == u.Address.Class)
				&& (da.Channel == 0xFF || da.Channel == u.Address.Channel) && (da.Address == 0xFF || da.Address == u.Address.Address)).ToList();
		}

		/// <summary>A write reaches every unit addressed; the first of them answers, to the sender, with the request's packet number.</summary>
		static void Handle(NPacket request)
		{
			if (request.Command.PacketType == NPacketType.Response) return;
			NPacket reply;
			lock (_lock)
			{
				List<Unit> targets = Targets(request.Da);
				if (targets.Count == 0) { Console.WriteLine(request + " : no such unit"); return; }
				reply = new NPacket { Sa = targets[0].Address, Da = request.Sa, DataType = request.DataType };
				reply.Command.PacketType = NPacketType.Response;
				reply.Command.PacketNumber = request.Command.PacketNumber;
				bool read = request.DataType == NDataType.Read || request.DataType == NDataType.NONE;
				foreach (NMessageSet set in request.MessageSetList)
				{
					reply.MessageSetList.Add(Apply(targets[0], set, read));
					if (!read) foreach (Unit other in targets.Skip(1)) Apply(other, set, false);
				}
			}
			Console.WriteLine(request + " -> " + reply);
			Send(reply);
		}

		/// <summary>One message to one unit: read answers what is stored, a write stores and echoes; protocol messages act on the unit.</summary>
		static NMessageSet Apply(Unit u, NMessageSet set, bool read)
		{
			ushort n = set.MessageNumber;
			byte[] s = set.Structure ?? new byte[0];
			switch (n)
			{
				case 0x0620: // error history: [index] -> [index, count, index-th record if held]
					int index = s.Length > 0 ? s[0] : 0;
					List<byte> answer = new List<byte> { (byte)index, (byte)u.History.Count };
					if (index < u.History.Count) answer.AddRange(u.History[index]);
					return new NMessageSet(n) { Structure = answer.ToArray() };
				case 0x0616: // EEPROM: announce [type, length, CRC]; read back what is stored
					if (read) return new NMessageSet(n) { Structure = EepromCheck(u) };
					u.EepromHeader = s;
					u.Eeprom = new byte[s.Length >= 3 ? (s[1] << 8) | s[2] : 0];
					break;
				case 0x0615: // EEPROM segment [offH, offL, count, data]; an outdoor unit takes it only in module download mode (0x8098=1)
					int offset = s.Length >= 3 ? (s[0] << 8) | s[1] : 0, count = s.Length >= 3 ? Math.Min(s[2], s.Length - 3) : 0;
					if (read || count == 0 || !u.IsIndoor && u.Get(0x8098) != 1) break;
					if (offset + count > u.Eeprom.Length) Array.Resize(ref u.Eeprom, offset + count);
					Array.Copy(s, 3, u.Eeprom, offset, count);
					break;
				case 0x0003:
					if (!read && set.MsgValue == 0x09) { u.EepromHeader = null; u.Eeprom = new byte[0]; }
					break;
				case 0x0005: // download end: 0 done, 1 when what is stored does not match what was announced
					if (!read && set.MsgValue == 0x02) return new NMessageSet(n, EndDownload(u));
					break;
				case 0x0408: // indoor address: 0xFFFF00 + new address
					if (!read && u.IsIndoor && (set.MsgValue & 0xFFFF00) == 0xFFFF00)
						u.Address = new NAddress((byte)u.Address.Class, u.Address.Channel, (byte)set.MsgValue);
					break;
				case 0x0011: // boot loader: update mode
					if (!read) { u.UpdateMode = true; u.Image.Clear(); }
					break;
				case 0x0610:
					if (!read && u.UpdateMode) u.Image.AddRange(s);
					break;
				case 0x0210: // CRC of all blocks received: 1 if it matches
					return new NMessageSet(n, _crc.ComputeChecksum(u.Image.ToArray()) == (set.MsgValue & 0xFFFF) ? 1 : 0);
				case 0x0012:
					if (!read) u.UpdateMode = false;
					break;
			}
			if (read) return Stored(u, n);
			if (NMessageSet.GetWidth(n) == 0) u.Structures[n] = s; else u.Values[n] = set.MsgValue;
			return new NMessageSet(n, set.MsgValue) { Structure = set.Structure };
		}

		static NMessageSet Stored(Unit u, ushort n)
		{
			if (NMessageSet.GetWidth(n) == 0)
			{
				byte[] b;
				u.Structures.TryGetValue(n, out b);
				return new NMessageSet(n) { Structure = b ?? new byte[0] };
			}
			bool inspection = u.Address.Class == NAddress.AddressClass.OutdoorUnit && (n == 0x8410 || n == 0x8411);
			return new NMessageSet(n, inspection ? Inspection(u, n) : u.Get(n));
		}

		static byte[] EepromCheck(Unit u)
		{
			ushort crc = _crc.ComputeChecksum(u.Eeprom);
			byte type = u.EepromHeader != null && u.EepromHeader.Length > 0 ? u.EepromHeader[0] : (byte)0;
			return new[] { type, (byte)(u.Eeprom.Length >> 8), (byte)u.Eeprom.Length, (byte)(crc >> 8), (byte)crc };
		}

		static int EndDownload(Unit u)
		{
			if (u.EepromHeader == null || !EepromCheck(u).SequenceEqual(u.EepromHeader)) return 0x01;
			ushort option;
			if (_optionOf.TryGetValue(u.EepromHeader[0], out option))
			{
				byte[] b = new byte[10];
				Array.Copy(u.Eeprom, b, Math.Min(10, u.Eeprom.Length));
				u.Structures[option] = b;
			}
			return 0x00;
		}

		/// <summary>Auto-inspection results: 2 bits a check, in order from bit 0; 1 OK, 2 NG, 0 not fitted.</summary>
		static int Inspection(Unit outdoor, ushort n)
		{
			List<Unit> indoors = _units.Where(u => u.Address.Class == NAddress.AddressClass.Indoor).ToList();
			Func<int, bool> eevOk = v => v <= 3000 || v == 32767;
			int eev1 = outdoor.Get(0x822A), eev2 = outdoor.Get(0x8229);
			bool?[] checks = n == 0x8410
				? new bool?[] { _highPressure - _lowPressure > 50, _highPressure < 450 && _lowPressure > 10, _compFreq[0] > 0, _compFreq[1] > 0, null,
					_highPressure < 400, _lowPressure > 20, indoors.All(u => u.RoomTemp > -20 && u.RoomTemp < 60), _outdoorTemp > -30 && _outdoorTemp < 60,
					_compCurrent[0] > 0 && _compCurrent[0] < 30, _compCurrent[1] > 0 && _compCurrent[1] < 30, null,
					_discharge - _condOut > 10, eevOk(eev2), eevOk(eev1), null }
				: new bool?[] { _discharge < 120, eevOk(eev2), eevOk(eev1), null, _discharge > 0 && _discharge < 150, _condOut > -30 && _condOut < 80,
					indoors.All(u => u.Get(0x4217) > 0), indoors.All(u => u.Get(0x4217) <= 3000) };
			int value = 0;
			for (int i = 0; i < checks.Length; i++)
				value |= (checks[i] == null ? 0 : checks[i].Value ? 1 : 2) << (2 * i);
			return value;
		}
	}
}
