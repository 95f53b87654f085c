/*
 * A protobuf message that pairs a string key with a double count, used for reward and item
 * amounts. Besides the standard Google.Protobuf members for equality, hashing, sizing,
 * serialization and merging, it adds constructors from a dictionary or a key/count pair, an int
 * view of the count and a lookup of the object config for the key. Fields at their default value
 * (an empty key or a zero count) are left off the wire. Unrecognised fields are kept in
 * _unknownFields, so they survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

public sealed class ObjectKeyCount : IMessage<ObjectKeyCount>, IMessage, IEquatable<ObjectKeyCount>, IDeepCloneable<ObjectKeyCount> {

	/// <summary>
	/// Field numbers combine with wire types to give the tags used below: (1&lt;&lt;3)|2 = 10 for
	/// the length-delimited string key, and (2&lt;&lt;3)|1 = 17 for the 64-bit double count.
	/// </summary>
	public const int KeyFieldNumber = 1;
	public const int CountFieldNumber = 2;

	/// <summary>
	/// A single shared parser; its factory gives each parsed message a new instance.
	/// </summary>
	private static readonly MessageParser<ObjectKeyCount> _parser = new MessageParser<ObjectKeyCount> (() => new ObjectKeyCount ());

	private UnknownFieldSet _unknownFields;
	private string key_ = string.Empty;
	private double count_;

	public ObjectKeyCount (Dictionary<string, object> dict)
	{
		// Both values pass through the property setters, and the Key setter rejects null.
		Key = DictionaryConvert.stringValue (dict, "key");
		this.Count = DictionaryConvert.doubleValue (dict, "count");
	}

	public ObjectKeyCount (string key, double count)
	{
		Key = key;
		Count = count;
	}

	[DebuggerNonUserCode]
	public ObjectKeyCount ()
	{
	}

	[DebuggerNonUserCode]
	public ObjectKeyCount (ObjectKeyCount other) : this ()
	{
		key_ = other.key_;
		count_ = other.count_;
		// Copies the field values and clones the unknown fields, so a Clone doesn't share
		// unknown-field state with its source.
		_unknownFields = UnknownFieldSet.Clone (other._unknownFields);
	}

	public int IntCount
	{
		get
		{
			// The cast truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
			return (int)Count;
		}
	}

	public void RealodData (string key, double count)
	{
		Key = key;
		Count = count;
	}
	
	public ObjectConfig ObjectConfig
	{
		get
		{
			// Looked up on every access; the result isn't cached.
			return ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(Key);
		}
	}

	[DebuggerNonUserCode]
	public static MessageParser<ObjectKeyCount> Parser
	{
		get
		{
			return _parser;
		}
	}

	[DebuggerNonUserCode]
	public static MessageDescriptor Descriptor
	{
		get
		{
			return ObjectConfigReflection.Descriptor.MessageTypes [0];
		}
	}

	[DebuggerNonUserCode]
	MessageDescriptor IMessage.Descriptor
	{
		get
		{
			return Descriptor;
		}
	}

	[DebuggerNonUserCode]
	public ObjectKeyCount Clone ()
	{
		return new ObjectKeyCount (this);
	}

	[DebuggerNonUserCode]
	public string Key
	{
		get
		{
			return key_;
		}
		set
		{
			// CheckNotNull throws ArgumentNullException on null, so the Key.Length checks below
			// never meet a null.
			key_ = ProtoPreconditions.CheckNotNull (value, "value");
		}
	}

	[DebuggerNonUserCode]
	public double Count
	{
		get
		{
			return count_;
		}
		set
		{
			count_ = value;
		}
	}

	[DebuggerNonUserCode]
	public override bool Equals (object other)
	{
		return Equals (other as ObjectKeyCount);
	}

	[DebuggerNonUserCode]
	public bool Equals (ObjectKeyCount other)
	{
		if (ReferenceEquals (other, null))
		{
			return false;
		}
		if (ReferenceEquals (other, this))
		{
			return true;
		}
		if (Key != other.Key)
		{
			return false;
		}
		// The bitwise comparison treats NaN as equal to NaN and 0.0 as different from -0.0, unlike
		// ==.
		if (!ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals (Count, other.Count))
		{
			return false;
		}
		return Equals (_unknownFields, other._unknownFields);
	}

	[DebuggerNonUserCode]
	public override int GetHashCode ()
	{
		int hash = 1;
		// Default values are left out of the hash, just as they are left off the wire.
		if (Key.Length != 0)
		{
			hash ^= Key.GetHashCode ();
		}
		if (Count != 0D)
		{
			hash ^= ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode (Count);
		}
		if (_unknownFields != null)
		{
			hash ^= _unknownFields.GetHashCode ();
		}
		return hash;
	}

	[DebuggerNonUserCode]
	public override string ToString ()
	{
		return JsonFormatter.ToDiagnosticString (this);
	}

	[DebuggerNonUserCode]
	public void WriteTo (CodedOutputStream output)
	{
		if (Key.Length != 0)
		{
			output.WriteRawTag (10);
			output.WriteString (Key);
		}
		// -0.0 compares equal to 0, so a negative zero count isn't written.
		if (Count != 0D)
		{
			output.WriteRawTag (17);
			output.WriteDouble (Count);
		}
		if (_unknownFields != null)
		{
			_unknownFields.WriteTo (output);
		}
	}

	[DebuggerNonUserCode]
	public int CalculateSize ()
	{
		int size = 0;
		if (Key.Length != 0)
		{
			// One byte for tag 10, plus the length prefix and the UTF-8 bytes of the key.
			size += 1 + CodedOutputStream.ComputeStringSize (Key);
		}
		if (Count != 0D)
		{
			// One tag byte plus a fixed 8-byte double.
			size += 1 + 8;
		}
		if (_unknownFields != null)
		{
			size += _unknownFields.CalculateSize ();
		}
		return size;
	}

	[DebuggerNonUserCode]
	public void MergeFrom (ObjectKeyCount other)
	{
		if (other == null)
		{
			return;
		}
		if (other.Key.Length != 0)
		{
			Key = other.Key;
		}
		// Only fields that are set in other overwrite this message; an empty key or a zero count
		// keeps the current value.
		if (other.Count != 0D)
		{
			Count = other.Count;
		}
		_unknownFields = UnknownFieldSet.MergeFrom (_unknownFields, other._unknownFields);
	}

	[DebuggerNonUserCode]
	public void MergeFrom (CodedInputStream input)
	{
		uint tag;
		// ReadTag returns 0 at the end of input, which ends the loop.
		while ((tag = input.ReadTag ()) != 0)
		{
			switch (tag)
			{
			default:
				// Unknown tags, including key or count sent with an unexpected wire type, are kept
				// rather than dropped.
				_unknownFields = UnknownFieldSet.MergeFieldFrom (_unknownFields, input);
				break;
			case 10:
				Key = input.ReadString ();
				break;
			case 17:
				Count = input.ReadDouble ();
				break;
			}
		}
	}
}
