/*
 * Builds the protobuf file descriptor for a set of food configuration messages and defines
 * FoodBaseConfig, the first of them. FoodConfigReflection decodes an embedded serialized
 * descriptor once, in its static constructor, and links each message type to its CLR class, parser
 * and property names. FoodBaseConfig.Descriptor then looks itself up by index in that descriptor.
 * FoodBaseConfig stores two 64-bit integers and one float and follows the usual write, size, merge
 * and parse pattern: zero fields are skipped on output, and unrecognized tags are kept and written
 * back.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
public static class FoodConfigReflection {
  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Set once by the static constructor, which the runtime runs before the first access to
  /// Descriptor.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static FoodConfigReflection() {
    // The descriptor bytes arrive as Base64 split into string pieces, which are joined and decoded
    // before parsing.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "ChBGb29kQ29uZmlnLnByb3RvIj0KDkZvb2RCYXNlQ29uZmlnEg4KBm91dHB1",
            "dBgBIAEoAxIMCgRjb3N0GAIgASgDEg0KBXNwZWVkGAMgASgCIlAKDkZvb2RS",
            "YXRlQ29uZmlnEg4KBm91dHB1dBgBIAMoAhIMCgRjb3N0GAIgAygCEhEKCWV4",
            "dHJhQ29zdBgDIAMoAhINCgVzcGVlZBgEIAEoAiIvChFGb29kUHJvZHVjZUNv",
            "bmZpZxIKCgJpZBgBIAMoBRIOCgZ3ZWlnaHQYAiADKAIiRAoVRm9vZFRpbWVQ",
            "cm9kdWNlQ29uZmlnEg0KBWRlbGF5GAEgASgCEg0KBWNvdW50GAIgASgFEg0K",
            "BXRvdGFsGAMgASgFIrgBChJGb29kUHJvcGVydHlDb25maWcSDQoFc3RhZ2UY",
            "ASABKAUSIwoHcHJvZHVjZRgCIAEoCzISLkZvb2RQcm9kdWNlQ29uZmlnEg0K",
            "BWJ1eUlkGAMgASgFEhIKCmxpbWl0QnV5SWQYBCABKAUSCwoDZXhwGAUgASgD",
            "EhEKCWdlbUNvc3RJZBgGIAEoBRIrCgt0aW1lUHJvZHVjZRgHIAEoCzIWLkZv",
            "b2RUaW1lUHJvZHVjZUNvbmZpZyKdAQoORm9vZENvbmZpZ1Jvb3QSDQoFbWF4",
            "SWQYASABKAUSFwoPcHJvZHVjZUludGVydmFsGAIgASgCEh0KBGJhc2UYAyAB",
            "KAsyDy5Gb29kQmFzZUNvbmZpZxIdCgRyYXRlGAQgASgLMg8uRm9vZFJhdGVD",
            "b25maWcSJQoIcHJvcGVydHkYBSADKAsyEy5Gb29kUHJvcGVydHlDb25maWdi",
            "BnByb3RvMw=="));
    // The empty array means the descriptor depends on no other proto files. The type entries must
    // stay in the same order as the messages in the descriptor, since each class finds its
    // descriptor by index (FoodBaseConfig at 0), and each string array lists property names in
    // field order.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FoodBaseConfig), global::FoodBaseConfig.Parser, new[]{ "Output", "Cost", "Speed" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::FoodRateConfig), global::FoodRateConfig.Parser, new[]{ "Output", "Cost", "ExtraCost", "Speed" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::FoodProduceConfig), global::FoodProduceConfig.Parser, new[]{ "Id", "Weight" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::FoodTimeProduceConfig), global::FoodTimeProduceConfig.Parser, new[]{ "Delay", "Count", "Total" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::FoodPropertyConfig), global::FoodPropertyConfig.Parser, new[]{ "Stage", "Produce", "BuyId", "LimitBuyId", "Exp", "GemCostId", "TimeProduce" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::FoodConfigRoot), global::FoodConfigRoot.Parser, new[]{ "MaxId", "ProduceInterval", "Base", "Rate", "Property" }, null, null, null)
        }));
  }
  #endregion
}
#region Messages
public sealed class FoodBaseConfig : pb::IMessage<FoodBaseConfig> {
  private pb::UnknownFieldSet _unknownFields;

  public static pbr::MessageDescriptor Descriptor {
    // Index 0 matches the first type entry registered in FoodConfigReflection.
    get { return global::FoodConfigReflection.Descriptor.MessageTypes[0]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public FoodBaseConfig() {
  }

  /// <summary>
  /// All three fields are value types, so only the unknown-field set needs a separate clone.
  /// </summary>
  public FoodBaseConfig(FoodBaseConfig other) : this() {
    output_ = other.output_;
    cost_ = other.cost_;
    speed_ = other.speed_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  public FoodBaseConfig Clone() {
    return new FoodBaseConfig(this);
  }

  public const int OutputFieldNumber = 1;
  private long output_;
  public long Output {
    get { return output_; }
    set {
      output_ = value;
    }
  }

  public const int CostFieldNumber = 2;
  private long cost_;
  public long Cost {
    get { return cost_; }
    set {
      cost_ = value;
    }
  }

  public const int SpeedFieldNumber = 3;
  private float speed_;
  public float Speed {
    get { return speed_; }
    set {
      speed_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as FoodBaseConfig);
  }

  public bool Equals(FoodBaseConfig other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Output != other.Output) return false;
    if (Cost != other.Cost) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Speed, other.Speed)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  public override int GetHashCode() {
    int hash = 1;
    // Output and Cost are compared against 0L, so a zero value adds nothing to the hash and, in
    // WriteTo, nothing to the encoded output.
    if (Output != 0L) hash ^= Output.GetHashCode();
    if (Cost != 0L) hash ^= Cost.GetHashCode();
    if (Speed != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Speed);
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (Output != 0L) {
      // Tags 8 and 16 are fields 1 and 2 as varints written as int64; 29 is field 3 with wire type
      // 5, a fixed 4-byte float.
      output.WriteRawTag(8);
      output.WriteInt64(Output);
    }
    if (Cost != 0L) {
      output.WriteRawTag(16);
      output.WriteInt64(Cost);
    }
    if (Speed != 0F) {
      output.WriteRawTag(29);
      output.WriteFloat(Speed);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (Output != 0L) {
      // The varint size of a 64-bit value runs from 1 to 10 bytes; for example, Output = 1000
      // needs 2 bytes, plus 1 for the tag, giving 3.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Output);
    }
    if (Cost != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Cost);
    }
    if (Speed != 0F) {
      size += 1 + 4;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  public void MergeFrom(FoodBaseConfig other) {
    if (other == null) {
      return;
    }
    // Zero values in other are treated as unset and leave the current value alone.
    if (other.Output != 0L) {
      Output = other.Output;
    }
    if (other.Cost != 0L) {
      Cost = other.Cost;
    }
    if (other.Speed != 0F) {
      Speed = other.Speed;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Reads until ReadTag returns 0 at the end of input; repeated tags overwrite, so the last
    // Output, Cost or Speed in the stream wins.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags not matched below are kept, so WriteTo can emit them again after the known
          // fields.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          Output = input.ReadInt64();
          break;
        }
        case 16: {
          Cost = input.ReadInt64();
          break;
        }
        case 29: {
          Speed = input.ReadFloat();
          break;
        }
      }
    }
  }

  #region MessageParser
  private static readonly pb::MessageParser<FoodBaseConfig> _parser = new pb::MessageParser<FoodBaseConfig>(() => new FoodBaseConfig());
  public static pb::MessageParser<FoodBaseConfig> Parser { get { return _parser; } }

  #endregion

}

#endregion Messages

#endregion Designer generated code
