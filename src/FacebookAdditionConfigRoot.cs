/*
 * Wraps a single optional FacebookAdditionConfig as field 1 of an outer protobuf message, so the
 * inner settings can be absent (null) rather than all zero. Serialization writes the nested
 * message length-prefixed, and both merge paths combine into an existing inner instance instead of
 * replacing it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

public sealed class FacebookAdditionConfigRoot : pb::IMessage<FacebookAdditionConfigRoot> {
  private pb::UnknownFieldSet _unknownFields;

  public static pbr::MessageDescriptor Descriptor {
    get { return global::FacebookAdditionConfigReflection.Descriptor.MessageTypes[1]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public FacebookAdditionConfigRoot() {
  }

  public FacebookAdditionConfigRoot(FacebookAdditionConfigRoot other) : this() {
    // Deep copy: the nested message is cloned, so the two roots never share one inner instance.
    config_ = other.config_ != null ? other.config_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  public FacebookAdditionConfigRoot Clone() {
    return new FacebookAdditionConfigRoot(this);
  }

  public const int ConfigFieldNumber = 1;
  private FacebookAdditionConfig config_;
  public FacebookAdditionConfig Config {
    get { return config_; }
    set {
      config_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as FacebookAdditionConfigRoot);
  }

  public bool Equals(FacebookAdditionConfigRoot other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals handles null on either side; a root with no config and a root with an all-zero
    // config are not equal.
    if (!object.Equals(Config, other.Config)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  public override int GetHashCode() {
    int hash = 1;
    if (config_ != null) hash ^= Config.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (config_ != null) {
      // Tag 10 is field 1 with wire type 2 (length-delimited); WriteMessage writes the nested size
      // before its bytes.
      output.WriteRawTag(10);
      output.WriteMessage(Config);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (config_ != null) {
      // ComputeMessageSize counts the length prefix as well as the nested message's own
      // CalculateSize result.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Config);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  public void MergeFrom(FacebookAdditionConfigRoot other) {
    if (other == null) {
      return;
    }
    // The nested settings merge field by field into any existing config, so only the non-zero
    // values of other.Config replace current ones.
    if (other.config_ != null) {
      if (config_ == null) {
        config_ = new FacebookAdditionConfig();
      }
      Config.MergeFrom(other.Config);
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // ReadMessage merges into config_, so several field-1 entries in one input combine
          // rather than the last one replacing the rest.
          if (config_ == null) {
            config_ = new FacebookAdditionConfig();
          }
          input.ReadMessage(config_);
          break;
        }
      }
    }
  }

  #region MessageParser
  private static readonly pb::MessageParser<FacebookAdditionConfigRoot> _parser = new pb::MessageParser<FacebookAdditionConfigRoot>(() => new FacebookAdditionConfigRoot());
  public static pb::MessageParser<FacebookAdditionConfigRoot> Parser { get { return _parser; } }

  #endregion

}

#endregion Designer generated code
