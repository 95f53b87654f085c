/*
 * Holds five reward and bonus settings (two item ids, two float additions and a maximum invite
 * count) as a protobuf message and converts them to and from the protobuf wire format. WriteTo and
 * CalculateSize must agree field by field, and each skips any field equal to zero, so a default
 * instance encodes to nothing but its unknown fields. MergeFrom(CodedInputStream) reads tags back,
 * storing recognized ones in the backing fields and keeping the rest in _unknownFields, which
 * WriteTo emits after the known fields. Equals, GetHashCode and Clone cover the same five fields
 * plus the unknown-field set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

public sealed class FacebookAdditionConfig : pb::IMessage<FacebookAdditionConfig> {
  /// <summary>
  /// Keeps fields read from input whose tags match no case in MergeFrom; it stays null until one
  /// arrives, and every method here checks for null before using it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  public static pbr::MessageDescriptor Descriptor {
    // Index 0 in the owning file descriptor; the Root message uses index 1, so these indices
    // follow the message order in that descriptor.
    get { return global::FacebookAdditionConfigReflection.Descriptor.MessageTypes[0]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public FacebookAdditionConfig() {
  }

  /// <summary>
  /// All five fields are value types, so plain assignment copies them; only the unknown-field set
  /// needs its own clone so that later merges into one copy do not show up in the other.
  /// </summary>
  public FacebookAdditionConfig(FacebookAdditionConfig other) : this() {
    likeRewardId_ = other.likeRewardId_;
    foodShareRewardId_ = other.foodShareRewardId_;
    bindingAddition_ = other.bindingAddition_;
    inviteAddition_ = other.inviteAddition_;
    inviteMaxCount_ = other.inviteMaxCount_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  public FacebookAdditionConfig Clone() {
    return new FacebookAdditionConfig(this);
  }

  /// <summary>
  /// 点赞奖励的物品Id
  /// </summary>
  public const int LikeRewardIdFieldNumber = 1;
  private int likeRewardId_;
  public int LikeRewardId {
    get { return likeRewardId_; }
    set {
      likeRewardId_ = value;
    }
  }

  /// <summary>
  /// 分享食谱奖励的物品Id
  /// </summary>
  public const int FoodShareRewardIdFieldNumber = 2;
  private int foodShareRewardId_;
  public int FoodShareRewardId {
    get { return foodShareRewardId_; }
    set {
      foodShareRewardId_ = value;
    }
  }

  /// <summary>
  /// 绑定加成
  /// </summary>
  public const int BindingAdditionFieldNumber = 3;
  private float bindingAddition_;
  public float BindingAddition {
    get { return bindingAddition_; }
    set {
      bindingAddition_ = value;
    }
  }

  /// <summary>
  /// 邀请加成
  /// </summary>
  public const int InviteAdditionFieldNumber = 4;
  private float inviteAddition_;
  public float InviteAddition {
    get { return inviteAddition_; }
    set {
      inviteAddition_ = value;
    }
  }

  /// <summary>
  /// 最大邀请次数
  /// </summary>
  public const int InviteMaxCountFieldNumber = 5;
  private int inviteMaxCount_;
  public int InviteMaxCount {
    get { return inviteMaxCount_; }
    set {
      inviteMaxCount_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as FacebookAdditionConfig);
  }

  public bool Equals(FacebookAdditionConfig other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (LikeRewardId != other.LikeRewardId) return false;
    if (FoodShareRewardId != other.FoodShareRewardId) return false;
    // Floats are compared by bit pattern, so two NaNs with identical bits count as equal while 0.0
    // and -0.0 do not.
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(BindingAddition, other.BindingAddition)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(InviteAddition, other.InviteAddition)) return false;
    if (InviteMaxCount != other.InviteMaxCount) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  public override int GetHashCode() {
    // Starts at 1 and XORs in each non-zero field; an Int32 hash is the value itself, so
    // LikeRewardId 5 alone gives 1 ^ 5 = 4.
    int hash = 1;
    if (LikeRewardId != 0) hash ^= LikeRewardId.GetHashCode();
    if (FoodShareRewardId != 0) hash ^= FoodShareRewardId.GetHashCode();
    if (BindingAddition != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(BindingAddition);
    if (InviteAddition != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(InviteAddition);
    if (InviteMaxCount != 0) hash ^= InviteMaxCount.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (LikeRewardId != 0) {
      // A tag is the field number shifted left three bits plus the wire type: 8 is field 1 as a
      // varint, 29 and 37 below are fields 3 and 4 with wire type 5 (a fixed 4-byte float), and 40
      // is field 5 as a varint.
      output.WriteRawTag(8);
      output.WriteInt32(LikeRewardId);
    }
    if (FoodShareRewardId != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(FoodShareRewardId);
    }
    if (BindingAddition != 0F) {
      output.WriteRawTag(29);
      output.WriteFloat(BindingAddition);
    }
    if (InviteAddition != 0F) {
      output.WriteRawTag(37);
      output.WriteFloat(InviteAddition);
    }
    if (InviteMaxCount != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(InviteMaxCount);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (LikeRewardId != 0) {
      // One byte for the tag plus the varint length; a value of 300 takes 2 bytes, so 3 in total,
      // while a negative int32 takes 10 bytes because it is sign-extended to 64 bits.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LikeRewardId);
    }
    if (FoodShareRewardId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(FoodShareRewardId);
    }
    if (BindingAddition != 0F) {
      // A float always takes 4 bytes on the wire, whatever its value.
      size += 1 + 4;
    }
    if (InviteAddition != 0F) {
      size += 1 + 4;
    }
    if (InviteMaxCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(InviteMaxCount);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  public void MergeFrom(FacebookAdditionConfig other) {
    if (other == null) {
      return;
    }
    // Only non-zero values overwrite, so merging can never reset a field here back to zero.
    if (other.LikeRewardId != 0) {
      LikeRewardId = other.LikeRewardId;
    }
    if (other.FoodShareRewardId != 0) {
      FoodShareRewardId = other.FoodShareRewardId;
    }
    if (other.BindingAddition != 0F) {
      BindingAddition = other.BindingAddition;
    }
    if (other.InviteAddition != 0F) {
      InviteAddition = other.InviteAddition;
    }
    if (other.InviteMaxCount != 0) {
      InviteMaxCount = other.InviteMaxCount;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop; a field seen twice keeps the
    // last value read.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any other tag is stored with its payload in the unknown set, so a later WriteTo passes
          // it through unchanged.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          LikeRewardId = input.ReadInt32();
          break;
        }
        case 16: {
          FoodShareRewardId = input.ReadInt32();
          break;
        }
        case 29: {
          BindingAddition = input.ReadFloat();
          break;
        }
        case 37: {
          InviteAddition = input.ReadFloat();
          break;
        }
        case 40: {
          InviteMaxCount = input.ReadInt32();
          break;
        }
      }
    }
  }

  #region MessageParser
  /// <summary>
  /// Shared parser that builds a fresh instance through the parameterless constructor for each
  /// parse.
  /// </summary>
  private static readonly pb::MessageParser<FacebookAdditionConfig> _parser = new pb::MessageParser<FacebookAdditionConfig>(() => new FacebookAdditionConfig());
  public static pb::MessageParser<FacebookAdditionConfig> Parser { get { return _parser; } }

  #endregion

}

#endregion Designer generated code
