/*
 * Defines the shared data model of a data acquisition and recording program: serializable tag
 * records, settings structs for tests, devices, works and printing, bit-coded type and status
 * enums, and interfaces for channels, data files, data providers and monitors. The executable code
 * is small: TagInfo.Clone, the ColorValue equality members, the TestSettingInfo and PrintSetting
 * constructors, and TagInfoUtility. TagInfoUtility builds a tag's display title from a LabelMode
 * combination and holds one static ChannelNoConvertor delegate. That delegate is shared by every
 * caller, so once it is set it replaces the default "TagNNNN" index text everywhere titles are
 * built. The remaining types are plain data handed between implementations of the interfaces,
 * which carry no code of their own.
 */
using System;
using System.IO.Ports;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MelviRix.Data.Core
{
	//************************************************************************
	// TagInfo
	//************************************************************************
	[DataContract]
	public class TagInfo : ICloneable
	{
		//--------------------------------------------------------------------
		public object Clone()
		{
			// Builds a field-by-field copy. Value-type fields and the two string references are
			// assigned directly, which is enough because strings are immutable. A field added to
			// TagInfo has to be added here as well, or clones will silently lose it.
			TagInfo clone = new TagInfo();
			clone.index = this.index;
			clone.decimalPoint = this.decimalPoint;
			clone.devIndex = this.devIndex;
			clone.devChNo = this.devChNo;
			clone.dataType = this.dataType;
			clone.tagNo = this.tagNo;
			clone.tagComment = this.tagComment;
			// channelInfo is the one reference that is not copied as is: the clone receives
			// whatever ChannelInfo.Clone returns, cast back to ChannelInfo. A null channelInfo
			// throws NullReferenceException at this line.
			clone.channelInfo = (ChannelInfo)this.channelInfo.Clone();
			return clone;
		}

		//--------------------------------------------------------------------
		[DataMember]
		public short index;
		[DataMember]
		public short decimalPoint;
		[DataMember]
		public short devIndex;
		[DataMember]
		public int devChNo;
		[DataMember]
		public int dataType;
		[DataMember]
		public string tagNo;
		[DataMember]
		public string tagComment;
		/// <summary>
		/// Only members marked DataMember are written by a DataContractSerializer, so every TagInfo
		/// field carries the attribute. The initializer gives each TagInfo created with new a
		/// non-null ChannelInfo, and Clone relies on that.
		/// </summary>
		[DataMember]
		public ChannelInfo channelInfo = new ChannelInfo();
	}

	//************************************************************************
	//************************************************************************
	public class TagInfoUtility
	{
		//--------------------------------------------------------------------
		public static ChannelNoConvertHandler ChannelNoConvertor = null;

		//--------------------------------------------------------------------
		public static string GetTagDisplayTitle(TagInfo tag, LabelMode labelMode)
		{
			// Picks the index text first. When the static ChannelNoConvertor is assigned, it
			// decides this text for every tag and every caller; otherwise MakeTagIndexString turns
			// the zero-based index into the default form. The same text serves both as the
			// TagIndex part and as the fallback title.
			string strIndex = "";
			if (ChannelNoConvertor != null)
			{
				strIndex = ChannelNoConvertor.Invoke(tag);
			}
			else
			{
				strIndex = MakeTagIndexString(tag.index);
			}

			string label = "";

			// Each LabelMode value is a single bit, so each test checks one requested part. The
			// parts are appended in the fixed order index, tag number, comment, with commas
			// between them. Example: index 4, labelMode TagIndex|TagNo and tagNo "A1" give
			// "Tag0005,A1".
			if ((labelMode & LabelMode.TagIndex) > 0)
			{
				label = strIndex;
			}

			if ((labelMode & LabelMode.TagNo) > 0)
			{
				// A comma is written only between parts, never in front of the first part that is
				// present.
				if (label.Length > 0)
				{
					label = label + "," + tag.tagNo;
				}
				else
				{
					// The null-coalesce keeps label a non-null string, so the Length checks that
					// follow cannot throw.
					label = tag.tagNo ?? "";
				}
			}

			if ((labelMode & LabelMode.TagComment) > 0)
			{
				if (label.Length > 0)
				{
					label = label + "," + tag.tagComment;
				}
				else
				{
					// A null tagComment counts as empty, so the title falls back to the index string.
					label = tag.tagComment ?? "";
				}
			}

			// Falls back to the index text when no part was requested (labelMode 0) or when every
			// requested part was empty. Example: TagNo alone with an empty tagNo yields "Tag0005"
			// for index 4. The result is empty or null only when the index text is.
			if (label.Length <= 0)
			{
				label = strIndex;
			}

			return label;
		}

		//--------------------------------------------------------------------
		public static string MakeTagIndexString(int tagIndex)
		{
			// Shows the index one-based and pads it to at least four digits: 0 becomes "Tag0001"
			// and 41 becomes "Tag0042". Longer numbers are not cut, so 9999 gives "Tag10000".
			return string.Format("Tag{0:0000}", tagIndex + 1);
		}
	}

	//************************************************************************
	// TestSettingInfo
	//************************************************************************
	public class TestSettingInfo
	{
		//--------------------------------------------------------------------
		public struct TestChannelSetting
		{
			/// <summary>
			/// Addresses a channel by the device Guid plus that device's channel number, not by a
			/// device index as TagInfo does.
			/// </summary>
			public Guid devId;
			public int devChNo;
			public ChannelInfo channelInfo;
		}

		public struct TestGroupSetting
		{
			/// <summary>
			/// A group is just an array of channel settings. Like every struct field, the array
			/// starts out null in a default TestGroupSetting.
			/// </summary>
			public TestChannelSetting[] testChannels;
		}

		//--------------------------------------------------------------------
		public TestSettingInfo()
		{
			// Sets an empty name and comment and both intervals to 5; the int literal 5 is widened
			// to double. testGroups stays null until a caller assigns it, so readers must check
			// for null before iterating.
			this.WorkName = "";
			this.Comment = "";
			this.AcquisitionInterval = 5;
			this.RecordInterval = 5.0;
			this.testGroups = null;
		}

		public string WorkName;
		public string Comment;
		public double AcquisitionInterval;
		public double RecordInterval;
		public TestGroupSetting[] testGroups;
	}

	//**************************************************************************
	// AlarmSetting
	//**************************************************************************
	public struct AlarmSetting
	{
		/// <summary>
		/// type is a plain int; no code here ties it to any enum or checks its range.
		/// </summary>
		public int type;     // 上限、下限等の種別
		public double value; // アラーム設定値
	}

	//************************************************************************
	// AlarmType
	//************************************************************************
	public enum AlarmType
	{
		//----------------------------------
		// アラーム種別
		//----------------------------------
		None = 0,
		High = 1,
		Low = 2,
		DifferenceHigh = 3,
		DifferenceLow = 4,
		RateHigh = 5,
		RateLow = 6,
		DelayHigh = 7,
		DelayLow = 8,
		/// <summary>
		/// The numbering jumps from 8 to 21. Casting an integer from 9 to 20 to AlarmType succeeds
		/// without error but matches no named member.
		/// </summary>
		PvHigh = 21,
		PvLow = 22,
		DevHigh = 23,
		DevLow = 24,
		DevHighLow = 25,
		DevWithin = 26,
		SpHigh = 27,
		SpLow = 28,
		OutHigh = 29,
		OutLow = 30,
		Etc = 31,
	}

	//************************************************************************
	// AxisType
	//************************************************************************
	public enum AxisType
	{
		Linear = 0,
		Log = 1,
	}

	//************************************************************************
	// ChannelNoConvertHandler
	//************************************************************************
	public delegate string ChannelNoConvertHandler(TagInfo tagInfo);

	//************************************************************************
	// ChannelType
	//************************************************************************
	public enum ChannelType : uint
	{
		//----------------------------------
		// データタイプ
		//----------------------------------
		None = 0U,	// 単位情報なし
		/// <summary>
		/// Each data type combines a byte size in the low byte with flag bits. Float is FloatMask
		/// plus size 4 (0x104), UShort is UnsignedMask plus size 2 (0x202), and Bool is
		/// UnsignedMask plus size 1 (0x201).
		/// </summary>
		Bool = 0x00000201,  // bool型
		Short = 0x00000002,  // short型
		UShort = 0x00000202,  // unsigned short型
		Long = 0x00000004,  // long型
		ULong = 0x00000204,  // unsigned long型
		Float = 0x00000104,  // float型
		Double = 0x00000108,  // double型

		/// <summary>
		/// SizeMask, FloatMask and UnsignedMask together form DataTypeMask, 0x3FF. Masking with it
		/// strips the log, alternate, scale, min/max, time and output bits and leaves only the base
		/// type. Example: MFloat (0x01000104) masked gives Float (0x104).
		/// </summary>
		SizeMask = 0x000000FF,  // 単位情報(1byte)
		FloatMask = 0x00000100,  // 単位情報(float型)
		UnsignedMask = 0x00000200,  // 単位情報(符号フラグ)
		LogMask = 0x00000400,  // 単位情報(対数スケールフラグ)
		AlternateMask = 0x00000800,  // 単位情報(交番フラグ)

		//----------------------------------
		// スケール有無タイプ
		//----------------------------------
		ScaleKindMask = 0x0000F000,  // スケール有無情報
		/// <summary>
		/// ScaleMask and NewScaleMask both lie inside ScaleKindMask (0xF000), so a test against
		/// ScaleKindMask tells whether any scale kind is set.
		/// </summary>
		ScaleMask = 0x00001000,  // スケール有
		NewScaleMask = 0x00002000,  // If you want to use non-linear scale.

		//----------------------------------
		// Min/Max対応タイプ
		//----------------------------------
		MinMaxMask = 0x01000000,

		//----------------------------------
		// 出力フラグ
		//----------------------------------
		OutputMask = 0x80000000, // 出力

		//----------------------------------
		// 時間情報
		//----------------------------------
		TimeMask = 0x10000000, // 時間情報

		//----------------------------------
		// ビットマスク(アロケーション)
		//----------------------------------
		AllocMask = 0x7FFF0FFF, // アロケーション情報

		//----------------------------------
		// 拡張耐力データタイプ
		//----------------------------------
		// Min/Max対応タイプ
		MShort = Short | 0x01000000, //	Minimax対応Short型
		/// <summary>
		/// Each min/max variant is its base type with MinMaxMask (0x01000000) OR-ed in. For
		/// example, MShort is 0x01000002, and DataTypeMask recovers Short from it.
		/// </summary>
		MUShort = UShort | 0x01000000, //	Minimax対応UnsignedShort型
		MLong = Long | 0x01000000, //	Minimax対応Long型
		MULong = ULong | 0x01000000, //	Minimax対応UnsignedLong型
		MFloat = Float | 0x01000000, //	Minimax対応Float型
		MDouble = Double | 0x01000000, //	Minimax対応Double型

		//----------------------------------
		// データタイプ種別情報
		//----------------------------------
		DataTypeMask = SizeMask | UnsignedMask | FloatMask, // データタイプ情報
	}

	//************************************************************************
	// ColorValue
	//************************************************************************
	public struct ColorValue
	{
		/// <summary>
		/// Equality compares all four bytes, so two colors that differ only in alpha are not equal.
		/// </summary>
		public byte a;
		public byte r;
		public byte g;
		public byte b;

		//--------------------------------------------------------------------
		public static bool operator ==(ColorValue x, ColorValue y)
		{
			return x.a == y.a && x.r == y.r && x.g == y.g && x.b == y.b;
		}

		public static bool operator !=(ColorValue x, ColorValue y)
		{
			return !(x == y);
		}

		/// <summary>
		/// null and boxed values of other types compare unequal rather than throwing. A boxed
		/// ColorValue is unboxed and compared with the operator above.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is ColorValue))
				return false;

			ColorValue color = (ColorValue)obj;
			return this == color;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	//************************************************************************
	// DataMark
	//************************************************************************
	public class DataMark
	{
	}

	//************************************************************************
	// DataStatus
	//************************************************************************
	public enum DataStatus : byte
	{
		/// <summary>
		/// The byte underlying type limits a status to 0 through 255; the values 0 through 12 are
		/// named.
		/// </summary>
		STATUS_None = 0,		// 正常
		STATUS_Error = 1,		// エラー
		STATUS_NA = 2,		// 演算エラー
		STATUS_NoData = 3,		// データなし
		STATUS_NoIsUnder = 4,		// 下限外
		STATUS_NoIsOver = 5,		// 上限外
		STATUS_PlusOver = 6,		// +オーバースケール
		STATUS_MinusOver = 7, 	// -オーバースケール
		STATUS_Skip = 8, 	// スキップ
		STATUS_Illegal = 9, 		// 拡張機能使用防止
		STATUS_Lack = 10, 	// 取得データ脱落
		STATUS_Invalid = 11, 	// 取得データが無効
		STATUS_Burnout = 12, 	// チャンネルバーンアウト検出
	}

	//************************************************************************
	// DataType
	//************************************************************************
	public enum DataType : uint
	{
		/// <summary>
		/// DataType uses a different bit layout from ChannelType. Here FloatMask is 0x400 and
		/// UnsignedMask 0x800, against 0x100 and 0x200 there, so casting a value between the two
		/// enums does not keep its meaning. Float is 0x404 (FloatMask plus size 4) and UShort is
		/// 0x802.
		/// </summary>
		None = 0U,        // 単位情報なし
		Byte = 1,         // byte
		/// <summary>
		/// Bool carries AlternateMask (0x1000) as well as UnsignedMask and size 1, which gives
		/// 0x1801.
		/// </summary>
		Bool = 0x1801,    // bool型
		Short = 2,        // short型
		UShort = 0x0802,  // unsigned short型
		Long = 4,         // long型
		ULong = 0x0804,   // unsigned long型
		Float = 0x0404,   // float型
		Double = 0x0408,  // double型

		SizeMask = 0x000000FF,
		/// <summary>
		/// TypeMask (0xFF00) covers the scale, log, float, unsigned, alternate and line-log bits
		/// defined below it. Masking with it drops the size byte, and it does not include
		/// OutputMask.
		/// </summary>
		TypeMask = 0x0000FF00,
		ScaleMask = 0x00000100,
		LogMask = 0x00000200,
		FloatMask = 0x00000400,
		UnsignedMask = 0x00000800,
		AlternateMask = 0x00001000,
		LineLogMask = 0x00002000,
		OutputMask = 0x80000000,
	}

	//************************************************************************
	// DevCommType
	//************************************************************************
	public enum DevCommType
	{
		None = 0, 	// 未接続
		Ethernet = 1,	// Ethernet
		RS232 = 2,	// RS-232C
		RS422 = 3,	// RS-422
		RS485 = 4,	// RS-485
		USB = 5,	// USB
	}

	//************************************************************************
	// DevConnection
	//************************************************************************
	public struct DevConnection
	{
		/// <summary>
		/// The Ethernet fields (port, host) and the serial fields (serialPortNo through
		/// serialAddress) sit side by side in one struct, whatever commType holds.
		/// </summary>
		public DevCommType commType;        // 接続方式を表す列挙体
		public ushort port;		        // Ethernet通信ポート番号
		public string host;            // Ethernet通信ホストアドレス
		public string userName;            	// ユーザ名
		public string userId;              // ログインユーザーID
		public string password;          	// タイプ固有の認証コード等
		public string extraInfo;		// ビットマスク(タイプの拡張情报)

		public short serialPortNo;            // シリアルポート番号
		public int baudRate;         	    // ボーレート
		public byte byteSize;			// データビット長
		/// <summary>
		/// Parity and StopBits are the System.IO.Ports enums, which is why that namespace is
		/// imported.
		/// </summary>
		public Parity parity;			// パリティビットの有無
		public StopBits stopBits;		//ストップビットの長さ
		public short serialAddress;            // シリアルアドレス
	}

	//************************************************************************
	// DeviceBasicInfo
	//************************************************************************
	public struct DeviceBasicInfo
	{
		public Guid id;
		public int type;	// DevPropバージョン番号
		public int version;	// 機種番号
		public string Name;         // 機器名(型番)を表す文字列
		public long serialNo;			// シリアル番号
		public long option;			// オプション
		/// <summary>
		/// chNum and the per-kind channel counts are separate fields; no code here checks that they
		/// add up.
		/// </summary>
		public int chNum;			// 全チャンネル数
		public short measChNum;			// リアルチャンネル数
		public short mathChNum;			// 拡張チャンネル数
		public short extraChNum;			// 拡張チャンネル数
		public short ctrlChNum;			// 制御リレー出力チャンネル数
		public short commChNum;			// 通信データビット数
		/// <summary>
		/// connection is a nested struct, so copying a DeviceBasicInfo also copies the connection
		/// values, while its strings stay shared references.
		/// </summary>
		public DevConnection connection;
	}

	//************************************************************************
	// DigitFormat
	//************************************************************************
	public enum DigitFormat
	{
		Float = 0,
		Exponent = 1,
	}


	//************************************************************************
	// DisplaySetting
	//************************************************************************
	public class DisplaySetting
	{
	}

	/// <summary>
	/// Implementations must assign both newValue and preUnit on every return path, as C# requires
	/// for out parameters.
	/// </summary>
	public delegate void Formater(double value, 
		DataStatus status, 
		int deciPos,
		string unit, 
		out string newValue, 
		out string preUnit);

	//************************************************************************
	// IChannel
	//************************************************************************
	public interface IChannel
	{
		//--------------------------------------------------------------------
		TagInfo GetTagInfo();
		/// <summary>
		/// The alarm setting is returned through an out struct, so the caller gets a copy, and
		/// changing it does not alter the channel.
		/// </summary>
		void GetAlarmSetting(int level, out AlarmSetting alarm);
		int GetDeciPos();
		string GetUnit();

		//--------------------------------------------------------------------
		long GetOriginNo();
		void SetOriginNo(long no);
		long GetNextNo();
		DateTime GetOriginTime();
		void SetOriginTime(DateTime time);
		double GetInterval();
		void SetInterval(double interval);

		//--------------------------------------------------------------------
		int GetDataNum();
		/// <summary>
		/// The overloads return status either as a DataStatus with a separate alarm byte or as a
		/// single ushort. The third overload takes no sample number at all.
		/// </summary>
		void GetData(long no, out double data, out DataStatus status, out byte alarm);
		void GetData(long no, out double data, out ushort status);
		void GetData(out double data, out DataStatus status, out byte alarm);
		void GetAlarm(long no, out byte alarm);
		void GetMinMax(long start, long end, out double min, out double max, out DataStatus status, out byte alarm);
		void GetNormalMinMax(long start, long end, 
			out double min, out double max, out DataStatus status, out byte alarm);
		double GetMax(out long dataNo);
		double GetMin(out long dataNo);
		double GetAverage(out int dataNum);
		double GetAverage(long start, long end, out int dataNum);
		void AckAlarm();
		bool GetAlarmHold();
		void SetAlarmHold(bool hold);

		//--------------------------------------------------------------------
		bool DataStatusExist { get; }
		int GetDataType();
		object GetDataList();
		List<ushort> GetStatusList();
		int GetScanSize();
		byte[] GetScanData(long dataNo);
		void LimitDataNum();
		/// <summary>
		/// pos is passed by ref, so an implementation can move the caller's position in buffer.
		/// UpdateData takes pos the same way and also returns a bool.
		/// </summary>
		void AppendData(long dataNo, byte[] buffer, ref int pos);
		void AppendData(long dataNo, object dataList, List<ushort> statusList);
		void AppendLackData(long dataNo);
		bool UpdateData(long dataNo, byte[] buffer, ref int pos);
		void CompressData();
		void CompressData(long startNo, long endNo);
		/// <summary>
		/// status and alarm default to STATUS_None and 0, so a plain value can be encoded with one
		/// argument.
		/// </summary>
		byte[] ConvertToDataBuffer(double value, 
			DataStatus status = DataStatus.STATUS_None, byte alarm = 0);
	}

	//************************************************************************
	// IDataFileOperator
	//************************************************************************
	public interface IDataFileOperator
	{
		//--------------------------------------------------------------------
		List<TagInfo> Tags { get; }
		long OriginNo { get; }
		DateTime OriginTime { get; }
		double Interval { get; }
		long FileDataNum { get; }

		//--------------------------------------------------------------------
		bool OpenWriter(string path);
		bool OpenReader(string path);
		void CloseWriter();
		void CloseReader();
		void MergeMarkFile();
		bool ReadInfo();
		bool ReadMark(int startNo, int markNum = -1);
		bool ReadMark(out List<DataMark> marks);
		/// <summary>
		/// markNum and dataNum default to -1 when omitted. The ref overload lets the implementation
		/// change the caller's start and end numbers, and it hands the bytes back through data.
		/// </summary>
		bool ReadData(long startNo, int dataNum = -1);
		bool ReadData(ref long startNo, ref long endNo, out byte[] data);
		bool WriteInfo();
		bool WriteMark();
		bool WriteData();
	}

	//************************************************************************
	// IDataProvider
	//************************************************************************
	public interface IDataProvider
	{
		//--------------------------------------------------------------------
		int TagNum { get; }
		List<TagInfo> Tags { get; }
		double Interval { get; }

		//--------------------------------------------------------------------
		void GetAlarm(int tagNo, long no, out byte alarm);
		/// <summary>
		/// A sample's time is looked up by sample number alone, while GetAlarm also needs a tag
		/// number.
		/// </summary>
		void GetTime(long no, out DateTime time);
	}

	//************************************************************************
	// IMonitor
	//************************************************************************
	public interface IMonitor
	{
		//--------------------------------------------------------------------
		void Setup(IDataProvider dataProvider, DisplaySetting displaySetting, int groupNo);
		void Start();
		void Stop();
		/// <summary>
		/// flush defaults to true in both UpdateData and UpdateSetting when the argument is
		/// omitted.
		/// </summary>
		void UpdateData(bool flush = true);
		void UpdateSetting(DisplaySetting setting, int groupNo, bool flush = true);
		void UpdateCursor(long cursorA, long cursorB);
	}

	//************************************************************************
	// LabelMode
	//************************************************************************
	public enum LabelMode
	{
		/// <summary>
		/// The values are distinct powers of two so they can be OR-ed together, as
		/// GetTagDisplayTitle expects. Without the Flags attribute, ToString on a combination such
		/// as 3 prints "3".
		/// </summary>
		TagIndex = 1,
		TagNo = 2,
		TagComment = 4,
	}

	//************************************************************************
	// MeterType
	//************************************************************************
	public enum MeterType
	{
		Bar = 0,
		Analog = 1,
		Thermo = 2,
	}

	//************************************************************************
	// PrintGroupType
	//************************************************************************
	public enum PrintGroupType
	{
		CurrentGroup = 0,
		AllGroup = 1,
		SelectedGroup = 2,
	}

	//************************************************************************
	// PrintPageType
	//************************************************************************
	public enum PrintPageType
	{
		SinglePage = 0,
		MultiPage = 1,
	}

	//************************************************************************
	// PrintRangeType
	//************************************************************************
	public enum PrintRangeType
	{
		AllData = 0,
		CursorData = 1,
		RangeData = 2,
	}

	 //**************************************************************************
	 // PrintSetting
	 //**************************************************************************
	 public class PrintSetting
	 {
		// 用紙サイズ
		public PrintPageType PageType { get; set; }

		// 印刷開始日時
		public DateTime Start { get; set; }

		// 印刷終了日時
		public DateTime End { get; set; }

		// 印刷ブロックのサンプリング時間
		public double GridTime { get; set; }

		// 印刷データ範囲
		public PrintRangeType RangeType { get; set; }

		// 印刷グループ
		public PrintGroupType GroupType { get; set; }

		/// <summary>
		/// 印刷するグループを設定する。
		/// </summary>
		/// <remarks>
		/// bit0の最下位ビットが”グループ1である。
		/// ■例■
		/// グループ1とグループ3を印刷したい場合は00000000000000000000000000000101とする。
		/// </remarks>
		public long GroupMask { get; set; }

		/// <summary>
		/// Defaults to a single page, the whole DateTime range, a grid time of 3600, all data, and
		/// the current group only.
		/// </summary>
		public PrintSetting()
		{
			this.PageType = PrintPageType.SinglePage;
			this.Start = DateTime.MinValue;
			this.End = DateTime.MaxValue;
			this.GridTime = 3600.0;
			this.RangeType = PrintRangeType.AllData;
			this.GroupType = PrintGroupType.CurrentGroup;
			// ~0 is the int -1, widened to the long -1, which has all 64 bits set, so every group
			// bit is selected. With the layout described above, groups 1 and 3 alone would be 5.
			this.GroupMask = ~0;
		}
	 }

	//************************************************************************
	// TitleMode
	//************************************************************************
	public enum TitleMode
	{
		Tag = 0,
		AxisTitle = 1,
	}

	//************************************************************************
	// UserInfo
	//************************************************************************
	public struct UserInfo
	{
		public Guid id;
		public int type;
		public string name;
		public string fullName;            	// ユーザ名
	}

	//************************************************************************
	// WorkAccessTypes
	//************************************************************************
	public enum WorkAccessTypes : int
	{
		/// <summary>
		/// The values rise from None (0) to Owner (4).
		/// </summary>
		None                      = 0,
		Monitor                   = 1,
		Operator                  = 2,
		Editor                    = 3,
		Owner                     = 4,
	}

	//************************************************************************
	// WorkBasicInfo
	//************************************************************************
	public struct WorkBasicInfo
	{
		public Guid id;
		public WorkTypes type;
		public WorkSettingModes settingMode;
		public string owner;
		public WorkAccessTypes requestUserAccess;
		public string name;
		public string comment;
	}

	//************************************************************************
	// WorkConfigCarrier
	//************************************************************************
	public struct WorkConfigCarrier
	{
		/// <summary>
		/// devNum and tagNum are stored apart from the devices and tags arrays. Nothing here keeps
		/// them equal to the array lengths, so code that fills the struct has to set both.
		/// </summary>
		public string            workName;	// ワーク名
		public int               devNum;		// 機器接続数
		public DeviceBasicInfo[] devices;		// 機器設定(静的設定情報)
		public int               tagNum;		// 記録対象タグ数
		public TagInfo[]         tags;		// タグ設定
		public double            acquisitionInterval;	// 収録周期
		public double            recordInterval;		// 記録周期(-1は無制限)
		public string            recordFolder;		// ファイル保存フォルダ
	}

	//************************************************************************
	// WorkSettingModes
	//************************************************************************
	public enum WorkSettingModes
	{
		Simple = 0,
		Detail = 1,
	}

	//************************************************************************
	// WorkState
	//************************************************************************
	public struct WorkState
	{
		public WorkStatus status;
		public bool alarmOn;        // アラーム発生有無（データベースをアラーム発生状態で保存するため
		public bool dataLack;       // データ欠落フラグ
		public bool writtingError;	// データ書き込みエラーフラグ
		/// <summary>
		/// The times are plain long millisecond counts rather than DateTime or TimeSpan values, and
		/// the disk sizes are ulong byte counts, so any conversion falls to the reader.
		/// </summary>
		public long recStartTime;	// 記録開始日時（1970/1/1〜のmsec）
		public long recDuration;	// 記録実行時間（msec）
		public ulong diskCapacity;	// ディスク全容量（byte）
		public ulong freeSpace;	// 空き領域（byte）
		public string checkOutUser; // ワークのチェックアウトを行っているユーザー名
		public int createdFileNum; // 記録中に作成した記録件数
		/// <summary>
		/// openedNum is a byte, so it can count only 0 through 255.
		/// </summary>
		public byte openedNum;	// 現在の接続数

	}

	//************************************************************************
	// WorkStatus
	//************************************************************************
	public enum WorkStatus
	{
		/// <summary>
		/// None is the zero value, so a default WorkState reports None until status is set.
		/// </summary>
		None = 0,			// 初期状態
		Stopped = 1,
		Acquiring = 2,
		WaitingForRecording = 3,
		Recording = 4,		// 記録中
	}

	//************************************************************************
	// WorkTypes
	//************************************************************************
	public enum WorkTypes : int
	{
		/// <summary>
		/// Logger is the only named work type besides None.
		/// </summary>
		None           = 0,
		Logger         = 1,
	}
}
