// Builds a radar configuration through the editor, customizes a copy of it, prints what both
// hold and writes the configuration's summary as XML.
using System;
using System.IO;
using GPRConfiguration;

/// <summary>
/// Drives the configuration code end to end through raw native layouts; each size passed to
/// Module1.@new matches the StructLayout size of the type it holds, such as 168 for
/// RadarConfiguration and 184 for CustomRadarConfiguration.
/// </summary>
internal static unsafe class Program
{
	private static std.basic_string_char* Text(string value)
	{
		std.basic_string_char* text = (std.basic_string_char*)Module1.@new(28U);
		// Each char is cast to sbyte, which keeps only its low byte, so only ASCII text survives a
		// round trip through Read; the extra slot holds the terminating zero.
		sbyte* bytes = stackalloc sbyte[value.Length + 1];
		for (int i = 0; i < value.Length; i++)
		{
			bytes[i] = (sbyte)value[i];
		}
		bytes[value.Length] = 0;
		return Module1.StringConstruct(text, bytes);
	}

	private static string Read(std.basic_string_char* text)
	{
		// Takes the length from the int at offset 16 of the string object, the same field
		// DomWriterWriteEscaped uses to bound its loop.
		return new string(Module1.StringData(text, 1), 0, *(int*)((nint)text + 16));
	}

	private static uint Count(void* map)
	{
		// WriteSummary writes the uint at offset 8 of a map as that map's entry count.
		return *(uint*)((nint)map + 8);
	}

	private static void Main(string[] args)
	{
		// The editor holds only this configuration pointer, so every Editor call below changes
		// configuration itself.
		RadarConfiguration* configuration = Module1.ConfigurationConstruct((RadarConfiguration*)Module1.@new(168U));
		RadarConfigurationEditor* editor = Module1.EditorConstruct((RadarConfigurationEditor*)Module1.@new(4U), configuration);
		Module1.EditorSetName(editor, Text("survey-north"));

		for (int id = 1; id <= 2; id++)
		{
			DAD* dad = (DAD*)Module1.@new(68U);
			Module1.DadConstruct(dad, id);
			Module1.DadSetIp(dad, Text("127.0.0." + id));
			Module1.DadSetPort(dad, 23000U + (uint)id);
			Module1.DadSetType(dad, id + 1);
			Module1.DadSetFirstKHz(dad, 100f * id);
			Module1.DadSetSecondKHz(dad, 30f);
			Module1.DadSetValue(dad, 0);
			Module1.EditorAddDad(editor, dad);
			// The local DAD is destroyed right after the add, so the map must keep a copy of it;
			// ConfigurationAddDad builds that copy in a pair and adds nothing when the id is
			// already present.
			Module1.DadDestroy(dad);

			Antenna* antenna = (Antenna*)Module1.@new(96U);
			Module1.AntennaConstruct(antenna, id);
			Module1.AntennaSetName(antenna, Text("antenna-" + id));
			Module1.AntennaSetDadId(antenna, (uint)id);
			Module1.AntennaSetPosition(antenna, 0.25f * id, 0f, 0f);
			Module1.EditorAddAntenna(editor, antenna);
			Module1.AntennaDestroy(antenna);
		}
		// The second ChannelConstruct argument, 1 + id % 2, gives 2, 1, 2 for ids 1 to 3, and
		// SetTx and SetRx get the same value; samples run 256, 512, 768 and time windows 50, 100,
		// 150.
		for (int id = 1; id <= 3; id++)
		{
			Channel* channel = (Channel*)Module1.@new(52U);
			Module1.ChannelConstruct(channel, id, 1 + id % 2);
			Module1.ChannelSetSamples(channel, 256 * id);
			Module1.ChannelSetTimeWindow(channel, 50 * id);
			Module1.ChannelSetTx(channel, (uint)(1 + id % 2), 1U);
			Module1.ChannelSetRx(channel, (uint)(1 + id % 2), 2U);
			Module1.EditorAddChannel(editor, channel);
		}
		// Unlike the GPS below, the encoder goes through no constructor; only its step, enabled
		// and direction are set before it is handed to the editor.
		Encoder* encoder = (Encoder*)Module1.@new(16U);
		Module1.EncoderSetStep(encoder, 0.01f);
		Module1.EncoderSetEnabled(encoder, true);
		Module1.EncoderSetClockwise(encoder, false);
		Module1.EditorSetEncoder(editor, encoder);
		GPS* gps = Module1.GpsConstruct((GPS*)Module1.@new(20U));
		Module1.GpsSetOn(gps, true);
		Module1.GpsSetPosition(gps, 1f, 2f, 0.5f);
		Module1.EditorSetGps(editor, gps);
		// Removes id 2, the second of the three channels added above.
		Module1.EditorRemoveChannel(editor, 2U);

		CustomRadarConfiguration* custom = Module1.CustomConfigurationConstruct((CustomRadarConfiguration*)Module1.@new(184U));
		// ConfigurationAssign copies every field but the vtable, and the maps node by node, so the
		// copy keeps the custom vtable its constructor set.
		Module1.ConfigurationAssign((RadarConfiguration*)custom, configuration);
		Module1.CustomSetEncoderStep(custom, 0.02f);

		Print("configuration", configuration);
		// The cast is valid because the base configuration sits at offset 0 of
		// CustomRadarConfiguration.
		Print("custom copy", (RadarConfiguration*)custom);
		Console.WriteLine("custom encoder step overridden: " + Module1.CustomIsEncoderStepOverridden(custom));

		string path = Path.Combine(Path.GetTempPath(), "gpr-configuration-example.xml");
		WriteSummary(configuration, path);
		Console.WriteLine(path + ":");
		Console.WriteLine(File.ReadAllText(path));

		// The custom configuration's destructor releases the shared configuration at offset 168
		// before it tears down the base part.
		Module1.CustomConfigurationDestroy(custom);
		Module1.ConfigurationDestroy(configuration);
	}

	private static void Print(string title, RadarConfiguration* configuration)
	{
		// The name string sits at offset 8 of the configuration; WriteSummary passes the same
		// field as the name attribute.
		Console.WriteLine(title + " \"" + Read((std.basic_string_char*)((nint)configuration + 8)) + "\", complete: " + Module1.ConfigurationIsComplete(configuration));
		Console.Write("  DADs:");
		// TreeRoot yields the address of the root pointer, which is read as an int and cast to the
		// node type of that map.
		PrintDads((std.db._Node*)*(int*)Module1.TreeRoot((std._Tree_uint_DAD*)Module1.ConfigurationDads(configuration)));
		Console.Write("\n  antennas:");
		PrintAntennas((std.dq._Node*)*(int*)Module1.TreeRoot((std._Tree_uint_Antenna*)Module1.ConfigurationAntennas(configuration)));
		Console.Write("\n  channels:");
		PrintChannels((std.de._Node*)*(int*)Module1.TreeRoot((std._Tree_uint_Channel*)Module1.ConfigurationChannels(configuration)));
		Console.WriteLine();
		Encoder* encoder = Module1.ConfigurationEncoder(configuration);
		Console.WriteLine("  encoder step " + Module1.EncoderGetStep(encoder) + ", clockwise " + Module1.EncoderIsClockwise(encoder) + "; GPS on " + Module1.GpsIsOn(Module1.ConfigurationGps(configuration)) + " at z " + Module1.GpsGetZ(Module1.ConfigurationGps(configuration)));
	}

	private static void PrintDads(std.db._Node* node)
	{
		// Walks the left subtree, then the node, then the right subtree, so entries print in
		// ascending key order; the nil sentinel ends each branch.
		if (*Module1.NodeIsNil(node) == 0)
		{
			PrintDads((std.db._Node*)*(int*)Module1.NodeLeft(node));
			// The node value is the pair that ConfigurationAddDad builds, with the key at 0 and
			// the DAD at 4; the DAD's IP string is at its own offset 0.
			DAD* dad = (DAD*)((nint)Module1.NodeValue(node) + 4);
			Console.Write(" " + *Module1.NodeKey(node) + " (" + Read((std.basic_string_char*)dad) + ":" + Module1.DadGetPort(dad) + ", kHz ratio " + Module1.DadGetKHzRatio(dad) + ", multiplier " + Module1.DadGetMultiplier(dad) + ")");
			PrintDads((std.db._Node*)*(int*)Module1.NodeRight(node));
		}
	}

	private static void PrintAntennas(std.dq._Node* node)
	{
		if (*Module1.NodeIsNil(node) == 0)
		{
			PrintAntennas((std.dq._Node*)*(int*)Module1.NodeLeft(node));
			Antenna* antenna = (Antenna*)((nint)Module1.NodeValue(node) + 4);
			// The antenna's name string is at offset 4, right after its id.
			Console.Write(" " + *Module1.NodeKey(node) + " (" + Read((std.basic_string_char*)((nint)antenna + 4)) + " on DAD " + Module1.AntennaGetDadId(antenna) + " at x " + Module1.AntennaGetX(antenna) + ")");
			PrintAntennas((std.dq._Node*)*(int*)Module1.NodeRight(node));
		}
	}

	private static void PrintChannels(std.de._Node* node)
	{
		if (*Module1.NodeIsNil(node) == 0)
		{
			PrintChannels((std.de._Node*)*(int*)Module1.NodeLeft(node));
			// ConfigurationAddChannel builds the pair at node offset 12, so the key is at 12 and
			// the Channel at 16.
			Channel* channel = (Channel*)((nint)node + 16);
			Console.Write(" " + *Module1.NodeKey(node) + " (DAD " + Module1.ChannelGetDadId(channel) + ", " + Module1.ChannelGetSamples(channel) + " samples, " + Module1.ChannelGetTimeWindow(channel) + " ns)");
			PrintChannels((std.de._Node*)*(int*)Module1.NodeRight(node));
		}
	}

	private static void WriteSummary(RadarConfiguration* configuration, string path)
	{
		Poco.XML.Document* document = Module1.DocumentConstruct((Poco.XML.Document*)Module1.@new(84U), null);
		Poco.XML.Element* element = Module1.DocumentCreateElement(document, Text("configuration"));
		Module1.ElementSetAttribute(element, Text("name"), (std.basic_string_char*)((nint)configuration + 8));
		Module1.ElementSetAttribute(element, Text("dads"), Text(Count(Module1.ConfigurationDads(configuration)).ToString()));
		Module1.ElementSetAttribute(element, Text("antennas"), Text(Count(Module1.ConfigurationAntennas(configuration)).ToString()));
		Module1.ElementSetAttribute(element, Text("channels"), Text(Count(Module1.ConfigurationChannels(configuration)).ToString()));
		// The element has no children, so DomWriterWrite closes it at once with "/>"; for the
		// document node it writes only the children.
		Module1.NodeAppendChild((Poco.XML.Node*)document, (Poco.XML.Node*)element);

		DOMWriter* writer = Module1.DomWriterConstruct((DOMWriter*)Module1.@new(168U));
		std.basic_string_wchar* name = (std.basic_string_wchar*)Module1.@new(28U);
		*(int*)((nint)name + 20) = 7;
		Module1.WideStringEos(name, 0U);
		// The path is copied one char at a time into a wide string, so, unlike in Text, each
		// character keeps all 16 bits.
		Module1.WideStringReserve(name, (uint)path.Length);
		for (int i = 0; i < path.Length; i++)
		{
			Module1.WideStringFill(name, (uint)i, 1U, path[i]);
		}
		Module1.WideStringEos(name, (uint)path.Length);
		Module1.DomWriterWriteNode(writer, name, (Poco.XML.Node*)document);
		// Closes the file buffer of the stream at offset 4 of the writer, so the File.ReadAllText
		// call in Main sees what was written.
		Module1.FilebufClose((std.basic_filebuf_char*)((nint)writer + 4));
	}
}
