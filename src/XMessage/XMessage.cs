/*
 * Defines protocol-buffer message classes that turn typed fields into the binary wire format and
 * back, plus a static holder that builds the shared reflection descriptor they all point at. Each
 * message keeps plain backing fields whose defaults are an empty string, zero or an empty list.
 * WriteTo emits only non-default fields in ascending field-number order, and CalculateSize must
 * predict exactly that many bytes. Parsing goes through each class's static Parser, which creates
 * a blank instance and fills it with MergeFrom(CodedInputStream); MergeFrom(other) overlays only
 * the non-default values of another instance. Every Descriptor property indexes into
 * XMessageReflection.Descriptor, so the first descriptor access, including ToString, runs the
 * static constructor that decodes the embedded schema.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

#region Designer generated code

namespace XMessage {

  /// <summary>Holder for reflection information generated from XMessage.proto</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class XMessageReflection {

    #region Descriptor
    /// <summary>File descriptor for XMessage.proto</summary>
    public static Google.Protobuf.Reflection.FileDescriptor Descriptor {
      // The runtime finishes the static constructor before this getter can run, so callers get the
      // built descriptor; if construction threw, they get a TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once by the static constructor and only read after that; the message classes reach
    /// it through the public Descriptor property.
    /// </summary>
    private static Google.Protobuf.Reflection.FileDescriptor descriptor;

    /// <summary>
    /// Runs once, on first use of this class. It turns the embedded base64 text into the serialized
    /// schema bytes and registers them with the library together with the C# types that implement
    /// each message.
    /// </summary>
    static XMessageReflection() {
      // string.Concat joins the chunks before decoding, so the chunks are only valid base64 as a
      // whole and no single chunk can be edited alone; a bad string makes FromBase64String throw
      // FormatException, which then surfaces as a TypeInitializationException on the first
      // descriptor access of any message.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cg5YTWVzc2FnZS5wcm90bxIIWE1lc3NhZ2UiRgoIRXJyb3JNc2cSEQoJRXJy",
            "b3JDb2RlGAEgASgJEhQKDEVycm9yTWVzc2FnZRgCIAEoCRIRCglFcnJvclR5",
            "cGUYAyABKAUiqAEKCExvZ2luTXNnEhEKCUVycm9yQ29kZRgBIAEoCRIUCgxF",
            "cnJvck1lc3NhZ2UYAiABKAkSDgoGT3BlbklEGAMgASgJEg8KB1VuaW9uSUQY",
            "BCABKAkSDgoGTW9iaWxlGAUgASgJEhAKCFBhc3N3b3JkGAYgASgJEhEKCUxv",
            "Z2luVHlwZRgHIAEoCRINCgVUb2tlbhgIIAEoCRIOCgZVbmlxdWUYCSABKAki",
            "ZwoLUmVzZXRQd2RNc2cSEQoJRXJyb3JDb2RlGAEgASgJEhQKDEVycm9yTWVz",
            "c2FnZRgCIAEoCRIOCgZNb2JpbGUYAyABKAkSEAoIUGFzc3dvcmQYBCABKAkS",
            "DQoFVG9rZW4YBSABKAkiMAoNVXNlclBvaW50c01zZxIPCgdNb2RlbElEGAEg",
            "ASgFEg4KBlBvaW50cxgCIAEoBSIyCg5Vc2VySGVhZGltZ01zZxIPCgdNb2Rl",
            "bElEGAEgASgFEg8KB0hlYWRpbWcYAiABKAkilQMKC1VzZXJJbmZvTXNnEhEK",
            "CUVycm9yQ29kZRgBIAEoCRIUCgxFcnJvck1lc3NhZ2UYAiABKAkSDQoFVG9r",
            "ZW4YAyABKAkSEAoITmlja05hbWUYBCABKAkSEAoIVHJ1ZU5hbWUYBSABKAkS",
            "CwoDU2V4GAYgASgFEhAKCFByb3ZpbmNlGAcgASgJEgwKBENpdHkYCCABKAkS",
            "DwoHQWRkcmVzcxgJIAEoCRINCgVFbWFpbBgKIAEoCRIKCgJRURgLIAEoCRIP",
            "CgdIZWFkSW1nGAwgASgJEg4KBlN0YXR1cxgNIAEoBRIOCgZNb2JpbGUYDiAB",
            "KAkSDwoHT3B0aW9ucxgPIAEoCRIPCgdNb2RlbElEGBAgAygFEg4KBkdhbWVJ",
            "RBgRIAEoCRISCgpOb3dNb2RlbElEGBIgASgFEisKClVzZXJQb2ludHMYEyAD",
            "KAsyFy5YTWVzc2FnZS5Vc2VyUG9pbnRzTXNnEi0KC1VzZXJIZWFkaW1nGBQg",
            "AygLMhguWE1lc3NhZ2UuVXNlckhlYWRpbWdNc2ciiAEKC1VzZXJCaW5kTXNn",
            "EhEKCUVycm9yQ29kZRgBIAEoCRIUCgxFcnJvck1lc3NhZ2UYAiABKAkSDQoF",
            "VG9rZW4YAyABKAkSDgoGTW9iaWxlGAQgASgJEhAKCFBhc3N3b3JkGAUgASgJ",
            "Eg4KBk9wZW5pZBgGIAEoCRIPCgdVbmlvbmlkGAcgASgJInEKClZlcnNpb25N",
            "c2cSEQoJRXJyb3JDb2RlGAEgASgJEhQKDEVycm9yTWVzc2FnZRgCIAEoCRIP",
            "CgdWZXJzaW9uGAMgASgJEgsKA1VybBgEIAEoCRIOCgZTdGF0dXMYBSABKAUS",
            "DAoEVHlwZRgGIAEoCSJ2CgtTZXJpYWxub01zZxIRCglFcnJvckNvZGUYASAB",
            "KAkSFAoMRXJyb3JNZXNzYWdlGAIgASgJEg0KBVRva2VuGAMgASgJEhAKCFNl",
            "cmlhbE5vGAQgASgJEg8KB01vZGVsSWQYBSABKAkSDAoETWFyaxgGIAEoBSJu",
            "Cg5BcnRpY2xlUGFnZU1zZxIKCgJJRBgBIAEoCRINCgVUaXRsZRgCIAEoCRIO",
            "CgZJbWdVcmwYAyABKAkSEAoIVmlkZW9VcmwYBCABKAkSEAoIQXVkaW9VcmwY",
            "BSABKAkSDQoFV29yZHMYBiABKAki1wEKDkFydGljbGVJbmZvTXNnEhEKCUVy",
            "cm9yQ29kZRgBIAEoCRIUCgxFcnJvck1lc3NhZ2UYAiABKAkSCgoCSUQYAyAB",
            "KAkSDQoFVGl0bGUYBCABKAkSDwoHQm9hcmRJRBgFIAEoCRITCgtEZXNjcmlw",
            "dGlvbhgGIAEoCRIQCghUaHVtYkltZxgHIAEoCRIOCgZSZW1hcmsYCCABKAkS",
            "DQoFVG90YWwYCSABKAkSKgoIUGFnZUxpc3QYCiADKAsyGC5YTWVzc2FnZS5B",
            "cnRpY2xlUGFnZU1zZyK7AQoOQXJ0aWNsZUxpc3RNc2cSEQoJRXJyb3JDb2Rl",
            "GAEgASgJEhQKDEVycm9yTWVzc2FnZRgCIAEoCRIPCgdCb2FyZElEGAMgASgJ",
            "Eg0KBVRvdGFsGAQgASgJEgwKBFBhZ2UYBSABKAkSEAoIUGFnZVNpemUYBiAB",
            "KAkSLQoLQXJ0aWNsZUxpc3QYByADKAsyGC5YTWVzc2FnZS5BcnRpY2xlSW5m",
            "b01zZxIRCglQYWdlQ291bnQYCCABKAkikAEKDUFwcFZlcnNpb25Nc2cSEQoJ",
            "RXJyb3JDb2RlGAEgASgJEhQKDEVycm9yTWVzc2FnZRgCIAEoCRIPCgdWZXJz",
            "aW9uGAMgASgJEgsKA1VybBgEIAEoCRIOCgZTdGF0dXMYBSABKAUSCwoDTXNn",
            "GAYgASgJEg0KBVJlbmV3GAcgASgFEgwKBFR5cGUYCCABKAkiUAoIU2hhcmVN",
            "c2cSDQoFVG9rZW4YASABKAkSEwoLT3B0aW9uc1R5cGUYAiABKAUSDwoHT3B0",
            "aW9ucxgDIAEoBRIPCgdNb2RlbElEGAQgASgFImIKCklzU2hhcmVNc2cSDQoF",
            "VG9rZW4YASABKAkSEwoLT3B0aW9uc1R5cGUYAiABKAUSDwoHT3B0aW9ucxgD",
            "IAEoBRIPCgdNb2RlbElEGAQgASgFEg4KBlN0YXR1cxgFIAEoBSJkCgtUcmFu",
            "c2Zlck1zZxINCgVUb2tlbhgBIAEoCRIPCgdNb2RlbElkGAIgASgJEg4KBlVu",
            "aXF1ZRgDIAEoCRIPCgdPcHRpb25zGAQgASgFEhQKDENvdW50T3B0aW9ucxgF",
            "IAEoBSIuCgtBcHBTdG9yZU1zZxIPCgdWZXJzaW9uGAEgASgJEg4KBlN0YXR1",
            "cxgCIAEoBSInCgpTZXJ2aWNlTXNnEgwKBFR5cGUYASABKAUSCwoDTXNnGAIg",
            "ASgJYgZwcm90bzM="));
      // The empty dependency array means the schema imports no other descriptor. The
      // GeneratedCodeInfo entries are matched to the schema's messages by position, which is why
      // ErrorMsg reads MessageTypes[0], LoginMsg reads MessageTypes[1], and so on; each
      // property-name array is likewise matched to that message's fields in order, so reordering
      // any list without the schema breaks reflection and JSON output. The trailing nulls declare
      // no oneofs, nested enums or nested types.
      descriptor = Google.Protobuf.Reflection.FileDescriptor.FromGeneratedCode(descriptorData,
          new Google.Protobuf.Reflection.FileDescriptor[] { },
          new Google.Protobuf.Reflection.GeneratedCodeInfo(null, new Google.Protobuf.Reflection.GeneratedCodeInfo[] {
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.ErrorMsg), global::XMessage.ErrorMsg.Parser, new[]{ "ErrorCode", "ErrorMessage", "ErrorType" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.LoginMsg), global::XMessage.LoginMsg.Parser, new[]{ "ErrorCode", "ErrorMessage", "OpenID", "UnionID", "Mobile", "Password", "LoginType", "Token", "Unique" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.ResetPwdMsg), global::XMessage.ResetPwdMsg.Parser, new[]{ "ErrorCode", "ErrorMessage", "Mobile", "Password", "Token" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.UserPointsMsg), global::XMessage.UserPointsMsg.Parser, new[]{ "ModelID", "Points" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.UserHeadimgMsg), global::XMessage.UserHeadimgMsg.Parser, new[]{ "ModelID", "Headimg" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.UserInfoMsg), global::XMessage.UserInfoMsg.Parser, new[]{ "ErrorCode", "ErrorMessage", "Token", "NickName", "TrueName", "Sex", "Province", "City", "Address", "Email", "QQ", "HeadImg", "Status", "Mobile", "Options", "ModelID", "GameID", "NowModelID", "UserPoints", "UserHeadimg" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.UserBindMsg), global::XMessage.UserBindMsg.Parser, new[]{ "ErrorCode", "ErrorMessage", "Token", "Mobile", "Password", "Openid", "Unionid" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.VersionMsg), global::XMessage.VersionMsg.Parser, new[]{ "ErrorCode", "ErrorMessage", "Version", "Url", "Status", "Type" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.SerialnoMsg), global::XMessage.SerialnoMsg.Parser, new[]{ "ErrorCode", "ErrorMessage", "Token", "SerialNo", "ModelId", "Mark" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.ArticlePageMsg), global::XMessage.ArticlePageMsg.Parser, new[]{ "ID", "Title", "ImgUrl", "VideoUrl", "AudioUrl", "Words" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.ArticleInfoMsg), global::XMessage.ArticleInfoMsg.Parser, new[]{ "ErrorCode", "ErrorMessage", "ID", "Title", "BoardID", "Description", "ThumbImg", "Remark", "Total", "PageList" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.ArticleListMsg), global::XMessage.ArticleListMsg.Parser, new[]{ "ErrorCode", "ErrorMessage", "BoardID", "Total", "Page", "PageSize", "ArticleList", "PageCount" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.AppVersionMsg), global::XMessage.AppVersionMsg.Parser, new[]{ "ErrorCode", "ErrorMessage", "Version", "Url", "Status", "Msg", "Renew", "Type" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.ShareMsg), global::XMessage.ShareMsg.Parser, new[]{ "Token", "OptionsType", "Options", "ModelID" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.IsShareMsg), global::XMessage.IsShareMsg.Parser, new[]{ "Token", "OptionsType", "Options", "ModelID", "Status" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.TransferMsg), global::XMessage.TransferMsg.Parser, new[]{ "Token", "ModelId", "Unique", "Options", "CountOptions" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.AppStoreMsg), global::XMessage.AppStoreMsg.Parser, new[]{ "Version", "Status" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedCodeInfo(typeof(global::XMessage.ServiceMsg), global::XMessage.ServiceMsg.Parser, new[]{ "Type", "Msg" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// Holds an error code string, an error message string and an integer error type. Every field
  /// starts at its default, and defaults are never written, so a fresh ErrorMsg serializes to zero
  /// bytes and parses back equal to itself.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ErrorMsg : pb::IMessage<ErrorMsg> {
    /// <summary>
    /// The factory lambda gives each parse a brand-new ErrorMsg, so parsed messages never share
    /// state; Parser.ParseFrom creates one through it and then runs MergeFrom(CodedInputStream) on
    /// it.
    /// </summary>
    private static readonly pb::MessageParser<ErrorMsg> _parser = new pb::MessageParser<ErrorMsg>(() => new ErrorMsg());
    public static pb::MessageParser<ErrorMsg> Parser { get { return _parser; } }

    /// <summary>
    /// Index 0 is this message's position in the schema; the index and the matching entry in
    /// XMessageReflection must move together if the schema order changes.
    /// </summary>
    public static pbr::MessageDescriptor Descriptor {
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit interface member so code that only holds an IMessage reaches the same static
    /// descriptor as the typed property.
    /// </summary>
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at its default, which is the blank starting point the parser factory
    /// relies on.
    /// </summary>
    public ErrorMsg() {
    }

    /// <summary>
    /// Copies the backing fields directly and skips the setters' null checks, which is sound
    /// because the source fields never hold null; strings are immutable, so sharing their
    /// references still yields an independent copy.
    /// </summary>
    public ErrorMsg(ErrorMsg other) : this() {
      errorCode_ = other.errorCode_;
      errorMessage_ = other.errorMessage_;
      errorType_ = other.errorType_;
    }

    /// <summary>
    /// Delegates to the copy constructor; changing the clone's fields never affects this instance.
    /// </summary>
    public ErrorMsg Clone() {
      return new ErrorMsg(this);
    }

    /// <summary>Field number for the "ErrorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 1;
    /// <summary>
    /// Starts as an empty string rather than null; the Length checks in WriteTo, CalculateSize,
    /// GetHashCode and MergeFrom depend on it never being null.
    /// </summary>
    private string errorCode_ = "";
    public string ErrorCode {
      get { return errorCode_; }
      set {
        // CheckNotNull throws ArgumentNullException for null. To clear the field, assign an empty
        // string, which also drops it from the serialized output.
        errorCode_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 2;
    private string errorMessage_ = "";
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        errorMessage_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ErrorType" field.</summary>
    public const int ErrorTypeFieldNumber = 3;
    /// <summary>
    /// Zero doubles as "not set": a zero ErrorType is not written, and a receiver cannot tell it
    /// apart from an absent field.
    /// </summary>
    private int errorType_;
    public int ErrorType {
      get { return errorType_; }
      set {
        errorType_ = value;
      }
    }

    /// <summary>
    /// The as cast turns any non-ErrorMsg argument into null, which the typed overload answers with
    /// false.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as ErrorMsg);
    }
    /// <summary>
    /// Compares every field with ordinal string equality and integer equality; because unset and
    /// default are the same state, two messages are equal exactly when they would serialize to the
    /// same fields.
    /// </summary>
    public bool Equals(ErrorMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (ErrorType != other.ErrorType) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each non-default field; skipping defaults keeps the hash
    /// consistent with Equals, which treats default and unset alike.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (ErrorCode.Length != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (ErrorType != 0) hash ^= ErrorType.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Renders the message as JSON for logs and debugging; field names come from the descriptor, so
    /// the first call triggers the reflection static constructor.
    /// </summary>
    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Each tag is the field number shifted left three bits plus the wire type: ErrorCode is field
    /// 1, length-delimited (type 2), so 1*8+2 = 10; ErrorMessage is 2*8+2 = 18; ErrorType is field
    /// 3 as a varint (type 0), so 3*8+0 = 24.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode.Length != 0) {
        // WriteRawTag copies the tag bytes exactly as given, so they must already be in varint
        // form; any tag below 128 fits in one byte.
        output.WriteRawTag(10);
        output.WriteString(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrorMessage);
      }
      // Written as a varint after its tag, so small positive values take one or two bytes.
      if (ErrorType != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ErrorType);
      }
    }

    /// <summary>
    /// Must return exactly the number of bytes WriteTo produces, because callers size buffers from
    /// it. Each present field costs one tag byte plus its payload: ErrorCode "E1" is 1 tag + 1
    /// length byte + 2 UTF-8 bytes = 4, and ErrorType 300 is 1 tag + 2 varint bytes = 3, so the
    /// total is 7.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (ErrorType != 0) {
        // ComputeInt32Size counts a negative value as a ten-byte varint, because int32 values are
        // sign-extended to 64 bits on the wire; ErrorType -1 therefore adds 11 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorType);
      }
      return size;
    }

    /// <summary>
    /// A null argument is ignored. Only non-default values overwrite, so a merge can never reset a
    /// field to empty or zero: merging {ErrorCode "", ErrorType 5} into {ErrorCode "A", ErrorType
    /// 2} gives {ErrorCode "A", ErrorType 5}.
    /// </summary>
    public void MergeFrom(ErrorMsg other) {
      if (other == null) {
        return;
      }
      if (other.ErrorCode.Length != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      // A zero ErrorType in the source leaves this instance's value in place, which follows from
      // zero meaning "not set".
      if (other.ErrorType != 0) {
        ErrorType = other.ErrorType;
      }
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0, which marks the end of the input or of the current
    /// length limit. A field that appears more than once keeps its last value, and unrecognized
    /// tags are consumed and discarded, so writing the message again drops them.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Consumes the unrecognized field's payload according to its wire type so the next
            // ReadTag starts on a tag boundary. A known field number with an unexpected wire type
            // also lands here: ErrorType sent length-delimited would carry tag 3*8+2 = 26 and be
            // skipped.
            input.SkipLastField();
            break;
          case 10: {
            ErrorCode = input.ReadString();
            break;
          }
          case 18: {
            ErrorMessage = input.ReadString();
            break;
          }
          // Tag 24 matches only the varint form of field 3; the value read replaces any earlier
          // ErrorType from the same stream.
          case 24: {
            ErrorType = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds nine string fields numbered 1 to 9, all length-delimited, so the tags step by eight from
  /// 10 for ErrorCode to 74 for Unique. With no integer fields, every value is present exactly when
  /// it is non-empty.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class LoginMsg : pb::IMessage<LoginMsg> {
    /// <summary>
    /// Each parse gets a new LoginMsg from this factory; Parser is the static entry point for
    /// turning bytes into an instance.
    /// </summary>
    private static readonly pb::MessageParser<LoginMsg> _parser = new pb::MessageParser<LoginMsg>(() => new LoginMsg());
    public static pb::MessageParser<LoginMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Position 1 in the schema's message list; it must match the second GeneratedCodeInfo entry.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[1]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public LoginMsg() {
    }

    /// <summary>
    /// Copies all nine string references; the copy is independent because strings cannot change in
    /// place.
    /// </summary>
    public LoginMsg(LoginMsg other) : this() {
      errorCode_ = other.errorCode_;
      errorMessage_ = other.errorMessage_;
      openID_ = other.openID_;
      unionID_ = other.unionID_;
      mobile_ = other.mobile_;
      password_ = other.password_;
      loginType_ = other.loginType_;
      token_ = other.token_;
      unique_ = other.unique_;
    }

    public LoginMsg Clone() {
      return new LoginMsg(this);
    }

    /// <summary>Field number for the "ErrorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 1;
    private string errorCode_ = "";
    public string ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 2;
    private string errorMessage_ = "";
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        errorMessage_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "OpenID" field.</summary>
    public const int OpenIDFieldNumber = 3;
    private string openID_ = "";
    public string OpenID {
      get { return openID_; }
      set {
        openID_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "UnionID" field.</summary>
    public const int UnionIDFieldNumber = 4;
    private string unionID_ = "";
    public string UnionID {
      get { return unionID_; }
      set {
        unionID_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Mobile" field.</summary>
    public const int MobileFieldNumber = 5;
    private string mobile_ = "";
    public string Mobile {
      get { return mobile_; }
      set {
        mobile_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Password" field.</summary>
    public const int PasswordFieldNumber = 6;
    private string password_ = "";
    public string Password {
      get { return password_; }
      set {
        password_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LoginType" field.</summary>
    public const int LoginTypeFieldNumber = 7;
    /// <summary>
    /// LoginType is a string here, so any check on it is an ordinal string comparison, and an empty
    /// value is omitted from the output just like the other fields.
    /// </summary>
    private string loginType_ = "";
    public string LoginType {
      get { return loginType_; }
      set {
        loginType_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Token" field.</summary>
    public const int TokenFieldNumber = 8;
    private string token_ = "";
    public string Token {
      get { return token_; }
      set {
        token_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Unique" field.</summary>
    public const int UniqueFieldNumber = 9;
    private string unique_ = "";
    public string Unique {
      get { return unique_; }
      set {
        unique_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as LoginMsg);
    }
    /// <summary>
    /// Short-circuits on the first differing field. Null gives false and the same reference gives
    /// true before any field is compared.
    /// </summary>
    public bool Equals(LoginMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (OpenID != other.OpenID) return false;
      if (UnionID != other.UnionID) return false;
      if (Mobile != other.Mobile) return false;
      if (Password != other.Password) return false;
      if (LoginType != other.LoginType) return false;
      if (Token != other.Token) return false;
      if (Unique != other.Unique) return false;
      return true;
    }

    /// <summary>
    /// XOR is order-free, so this value only supports hash-based lookups together with Equals; it
    /// carries no field order.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (ErrorCode.Length != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (OpenID.Length != 0) hash ^= OpenID.GetHashCode();
      if (UnionID.Length != 0) hash ^= UnionID.GetHashCode();
      if (Mobile.Length != 0) hash ^= Mobile.GetHashCode();
      if (Password.Length != 0) hash ^= Password.GetHashCode();
      if (LoginType.Length != 0) hash ^= LoginType.GetHashCode();
      if (Token.Length != 0) hash ^= Token.GetHashCode();
      if (Unique.Length != 0) hash ^= Unique.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in ascending number. For field n with wire type 2 the tag is n*8+2, so Unique
    /// at 9 gives 74; every tag here stays below 128 and therefore takes one byte.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrorMessage);
      }
      if (OpenID.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(OpenID);
      }
      if (UnionID.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(UnionID);
      }
      if (Mobile.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Mobile);
      }
      if (Password.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Password);
      }
      if (LoginType.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(LoginType);
      }
      if (Token.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Token);
      }
      // Unique is written last because it has the highest field number; a new field placed in the
      // middle must also be placed in the middle here to keep the order.
      if (Unique.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Unique);
      }
    }

    /// <summary>
    /// Adds 1 for each tag because all nine tags are single bytes; a login with Mobile
    /// "13800000000" (11 ASCII bytes) and Password "pw" costs (1+1+11) + (1+1+2) = 17 bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (OpenID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OpenID);
      }
      if (UnionID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UnionID);
      }
      if (Mobile.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Mobile);
      }
      if (Password.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Password);
      }
      if (LoginType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LoginType);
      }
      if (Token.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
      }
      if (Unique.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Unique);
      }
      return size;
    }

    /// <summary>
    /// Copies each non-empty string from the source, so fields the source left empty keep their
    /// current values in this instance.
    /// </summary>
    public void MergeFrom(LoginMsg other) {
      if (other == null) {
        return;
      }
      if (other.ErrorCode.Length != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.OpenID.Length != 0) {
        OpenID = other.OpenID;
      }
      if (other.UnionID.Length != 0) {
        UnionID = other.UnionID;
      }
      if (other.Mobile.Length != 0) {
        Mobile = other.Mobile;
      }
      if (other.Password.Length != 0) {
        Password = other.Password;
      }
      if (other.LoginType.Length != 0) {
        LoginType = other.LoginType;
      }
      if (other.Token.Length != 0) {
        Token = other.Token;
      }
      if (other.Unique.Length != 0) {
        Unique = other.Unique;
      }
    }

    /// <summary>
    /// Reads until the stream signals its end with tag 0. Reading into an instance that already
    /// holds values overwrites only the fields present in the input, which is how repeated
    /// MergeFrom calls layer data.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            ErrorCode = input.ReadString();
            break;
          }
          case 18: {
            ErrorMessage = input.ReadString();
            break;
          }
          case 26: {
            OpenID = input.ReadString();
            break;
          }
          case 34: {
            UnionID = input.ReadString();
            break;
          }
          case 42: {
            Mobile = input.ReadString();
            break;
          }
          case 50: {
            Password = input.ReadString();
            break;
          }
          case 58: {
            LoginType = input.ReadString();
            break;
          }
          case 66: {
            Token = input.ReadString();
            break;
          }
          // Tag 74 is field 9 with wire type 2; repeated occurrences leave the last Unique read.
          case 74: {
            Unique = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds five string fields. Mobile, Password and Token take numbers 3 to 5 here, unlike in
  /// LoginMsg, so parsing one type's bytes as the other would place values under different names:
  /// LoginMsg's OpenID (field 3, tag 26) would arrive as this type's Mobile.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ResetPwdMsg : pb::IMessage<ResetPwdMsg> {
    private static readonly pb::MessageParser<ResetPwdMsg> _parser = new pb::MessageParser<ResetPwdMsg>(() => new ResetPwdMsg());
    public static pb::MessageParser<ResetPwdMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Position 2 in the schema's message list.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[2]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ResetPwdMsg() {
    }

    /// <summary>
    /// Field-by-field copy of the five string references, which leaves the clone independent of
    /// this instance.
    /// </summary>
    public ResetPwdMsg(ResetPwdMsg other) : this() {
      errorCode_ = other.errorCode_;
      errorMessage_ = other.errorMessage_;
      mobile_ = other.mobile_;
      password_ = other.password_;
      token_ = other.token_;
    }

    public ResetPwdMsg Clone() {
      return new ResetPwdMsg(this);
    }

    /// <summary>Field number for the "ErrorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 1;
    private string errorCode_ = "";
    public string ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 2;
    private string errorMessage_ = "";
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        errorMessage_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Mobile" field.</summary>
    public const int MobileFieldNumber = 3;
    private string mobile_ = "";
    public string Mobile {
      get { return mobile_; }
      set {
        mobile_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Password" field.</summary>
    public const int PasswordFieldNumber = 4;
    private string password_ = "";
    public string Password {
      get { return password_; }
      set {
        password_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Token" field.</summary>
    public const int TokenFieldNumber = 5;
    private string token_ = "";
    public string Token {
      get { return token_; }
      set {
        token_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ResetPwdMsg);
    }

    /// <summary>
    /// Same contract as the other Equals overloads: null is unequal, the same reference is equal,
    /// and otherwise all five strings must match ordinally.
    /// </summary>
    public bool Equals(ResetPwdMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (Mobile != other.Mobile) return false;
      if (Password != other.Password) return false;
      if (Token != other.Token) return false;
      return true;
    }

    /// <summary>
    /// Empty strings are skipped so that a default field and an unset field contribute the same
    /// nothing to the hash.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (ErrorCode.Length != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (Mobile.Length != 0) hash ^= Mobile.GetHashCode();
      if (Password.Length != 0) hash ^= Password.GetHashCode();
      if (Token.Length != 0) hash ^= Token.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Tags are field*8+2 for these length-delimited strings: 10, 18, 26 for Mobile, 34 for
    /// Password, 42 for Token.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrorMessage);
      }
      if (Mobile.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Mobile);
      }
      if (Password.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Password);
      }
      if (Token.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Token);
      }
    }

    /// <summary>
    /// One tag byte plus ComputeStringSize, which already includes the length prefix: a
    /// 20-character ASCII Token adds 1 + 1 + 20 = 22.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (Mobile.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Mobile);
      }
      if (Password.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Password);
      }
      if (Token.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
      }
      return size;
    }

    /// <summary>
    /// Empty source fields leave this instance unchanged, so a partial ResetPwdMsg can be merged
    /// over a fuller one without erasing values.
    /// </summary>
    public void MergeFrom(ResetPwdMsg other) {
      if (other == null) {
        return;
      }
      if (other.ErrorCode.Length != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.Mobile.Length != 0) {
        Mobile = other.Mobile;
      }
      if (other.Password.Length != 0) {
        Password = other.Password;
      }
      if (other.Token.Length != 0) {
        Token = other.Token;
      }
    }

    /// <summary>
    /// Unrecognized tags, including fields only LoginMsg uses, go to SkipLastField and are dropped.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            ErrorCode = input.ReadString();
            break;
          }
          case 18: {
            ErrorMessage = input.ReadString();
            break;
          }
          case 26: {
            Mobile = input.ReadString();
            break;
          }
          case 34: {
            Password = input.ReadString();
            break;
          }
          // Tag 42 here is Token, whereas in LoginMsg the same tag is Mobile; the tag meaning is
          // fixed per message type.
          case 42: {
            Token = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds two int32 fields, ModelID and Points, both varints with tags 8 and 16. A message with
  /// both at zero serializes to zero bytes, yet still counts as a list element when nested inside
  /// UserInfoMsg.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class UserPointsMsg : pb::IMessage<UserPointsMsg> {
    private static readonly pb::MessageParser<UserPointsMsg> _parser = new pb::MessageParser<UserPointsMsg>(() => new UserPointsMsg());
    public static pb::MessageParser<UserPointsMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Position 3 in the schema; UserInfoMsg's list codec builds elements of this type through
      // its Parser.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[3]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public UserPointsMsg() {
    }

    /// <summary>
    /// Both fields are value types, so this copy shares nothing with the source.
    /// </summary>
    public UserPointsMsg(UserPointsMsg other) : this() {
      modelID_ = other.modelID_;
      points_ = other.points_;
    }

    public UserPointsMsg Clone() {
      return new UserPointsMsg(this);
    }

    /// <summary>Field number for the "ModelID" field.</summary>
    public const int ModelIDFieldNumber = 1;
    /// <summary>
    /// Zero is the default and is never written, so a ModelID of 0 cannot be sent distinctly from
    /// "absent".
    /// </summary>
    private int modelID_;
    public int ModelID {
      get { return modelID_; }
      set {
        modelID_ = value;
      }
    }

    /// <summary>Field number for the "Points" field.</summary>
    public const int PointsFieldNumber = 2;
    private int points_;
    public int Points {
      get { return points_; }
      set {
        points_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as UserPointsMsg);
    }

    public bool Equals(UserPointsMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ModelID != other.ModelID) return false;
      if (Points != other.Points) return false;
      return true;
    }

    /// <summary>
    /// Each non-zero int's hash is XORed in; an int's GetHashCode is the value itself, so {ModelID
    /// 3, Points 5} gives 1 ^ 3 ^ 5 = 7.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (ModelID != 0) hash ^= ModelID.GetHashCode();
      if (Points != 0) hash ^= Points.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Tag 8 is field 1 as a varint (1*8+0) and 16 is field 2 (2*8+0).
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (ModelID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ModelID);
      }
      if (Points != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Points);
      }
    }

    /// <summary>
    /// ModelID 1 and Points 150 cost (1+1) + (1+2) = 5 bytes, since 150 needs two varint bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ModelID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ModelID);
      }
      if (Points != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Points);
      }
      return size;
    }

    /// <summary>
    /// A zero in the source never overwrites; only non-zero values replace this instance's fields.
    /// </summary>
    public void MergeFrom(UserPointsMsg other) {
      if (other == null) {
        return;
      }
      if (other.ModelID != 0) {
        ModelID = other.ModelID;
      }
      if (other.Points != 0) {
        Points = other.Points;
      }
    }

    /// <summary>
    /// When this message is nested in UserInfoMsg, the outer reader sets a length limit, and
    /// ReadTag returns 0 at that limit so this loop stops at the element's end.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          // Tag 8 is ModelID in varint form; a later occurrence in the same stream replaces an
          // earlier one.
          case 8: {
            ModelID = input.ReadInt32();
            break;
          }
          case 16: {
            Points = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Pairs an int32 ModelID (field 1, tag 8) with a string Headimg (field 2, tag 18); UserInfoMsg
  /// carries a list of these.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class UserHeadimgMsg : pb::IMessage<UserHeadimgMsg> {
    private static readonly pb::MessageParser<UserHeadimgMsg> _parser = new pb::MessageParser<UserHeadimgMsg>(() => new UserHeadimgMsg());
    public static pb::MessageParser<UserHeadimgMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Position 4 in the schema's message list.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[4]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public UserHeadimgMsg() {
    }

    /// <summary>
    /// Copies the int and the immutable string reference, giving an independent instance.
    /// </summary>
    public UserHeadimgMsg(UserHeadimgMsg other) : this() {
      modelID_ = other.modelID_;
      headimg_ = other.headimg_;
    }

    public UserHeadimgMsg Clone() {
      return new UserHeadimgMsg(this);
    }

    /// <summary>Field number for the "ModelID" field.</summary>
    public const int ModelIDFieldNumber = 1;
    private int modelID_;
    public int ModelID {
      get { return modelID_; }
      set {
        modelID_ = value;
      }
    }

    /// <summary>Field number for the "Headimg" field.</summary>
    public const int HeadimgFieldNumber = 2;
    /// <summary>
    /// Defaults to an empty string, which WriteTo treats as absent.
    /// </summary>
    private string headimg_ = "";
    public string Headimg {
      get { return headimg_; }
      set {
        headimg_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as UserHeadimgMsg);
    }

    /// <summary>
    /// Both fields must match; an empty Headimg equals an unset one.
    /// </summary>
    public bool Equals(UserHeadimgMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ModelID != other.ModelID) return false;
      if (Headimg != other.Headimg) return false;
      return true;
    }

    /// <summary>
    /// Skips the zero ModelID and the empty Headimg so defaults do not change the hash.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (ModelID != 0) hash ^= ModelID.GetHashCode();
      if (Headimg.Length != 0) hash ^= Headimg.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes the varint ModelID first, then the length-prefixed Headimg, matching their field
    /// numbers.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (ModelID != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ModelID);
      }
      if (Headimg.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Headimg);
      }
    }

    /// <summary>
    /// ModelID 2 with Headimg "a.png" costs (1+1) + (1+1+5) = 9 bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ModelID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ModelID);
      }
      if (Headimg.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Headimg);
      }
      return size;
    }

    /// <summary>
    /// Only a non-zero ModelID and a non-empty Headimg from the source replace this instance's
    /// values.
    /// </summary>
    public void MergeFrom(UserHeadimgMsg other) {
      if (other == null) {
        return;
      }
      if (other.ModelID != 0) {
        ModelID = other.ModelID;
      }
      if (other.Headimg.Length != 0) {
        Headimg = other.Headimg;
      }
    }

    /// <summary>
    /// Parses until tag 0; anything other than tags 8 and 18 is skipped.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            ModelID = input.ReadInt32();
            break;
          }
          // Tag 18 is field 2 with wire type 2, the only encoding accepted for Headimg.
          case 18: {
            Headimg = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// The largest message: string and int fields numbered 1 to 18 plus three lists: int32 ModelID
  /// (field 16), UserPointsMsg (19) and UserHeadimgMsg (20). Fields 16 and above have two-byte
  /// tags, which changes both the WriteRawTag calls and the size arithmetic, and the lists follow
  /// append rules in every merge instead of replace rules.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class UserInfoMsg : pb::IMessage<UserInfoMsg> {
    private static readonly pb::MessageParser<UserInfoMsg> _parser = new pb::MessageParser<UserInfoMsg>(() => new UserInfoMsg());
    public static pb::MessageParser<UserInfoMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Position 5 in the schema's message list.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[5]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public UserInfoMsg() {
    }

    /// <summary>
    /// Scalars and strings are copied as values or shared immutable references, while the three
    /// lists are cloned.
    /// </summary>
    public UserInfoMsg(UserInfoMsg other) : this() {
      errorCode_ = other.errorCode_;
      errorMessage_ = other.errorMessage_;
      token_ = other.token_;
      nickName_ = other.nickName_;
      trueName_ = other.trueName_;
      sex_ = other.sex_;
      province_ = other.province_;
      city_ = other.city_;
      address_ = other.address_;
      email_ = other.email_;
      qQ_ = other.qQ_;
      headImg_ = other.headImg_;
      status_ = other.status_;
      mobile_ = other.mobile_;
      options_ = other.options_;
      // Cloning the list rather than sharing it means adding to the copy's ModelID leaves the
      // original's list untouched.
      modelID_ = other.modelID_.Clone();
      gameID_ = other.gameID_;
      nowModelID_ = other.nowModelID_;
      // The message lists are cloned as lists, so the clone has its own list instances to add to
      // or remove from.
      userPoints_ = other.userPoints_.Clone();
      userHeadimg_ = other.userHeadimg_.Clone();
    }

    public UserInfoMsg Clone() {
      return new UserInfoMsg(this);
    }

    /// <summary>Field number for the "ErrorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 1;
    private string errorCode_ = "";
    public string ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 2;
    private string errorMessage_ = "";
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        errorMessage_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Token" field.</summary>
    public const int TokenFieldNumber = 3;
    private string token_ = "";
    public string Token {
      get { return token_; }
      set {
        token_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NickName" field.</summary>
    public const int NickNameFieldNumber = 4;
    private string nickName_ = "";
    public string NickName {
      get { return nickName_; }
      set {
        nickName_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TrueName" field.</summary>
    public const int TrueNameFieldNumber = 5;
    private string trueName_ = "";
    public string TrueName {
      get { return trueName_; }
      set {
        trueName_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Sex" field.</summary>
    public const int SexFieldNumber = 6;
    /// <summary>
    /// Sex and Status are plain int32 varints; zero is their default and is never written.
    /// </summary>
    private int sex_;
    public int Sex {
      get { return sex_; }
      set {
        sex_ = value;
      }
    }

    /// <summary>Field number for the "Province" field.</summary>
    public const int ProvinceFieldNumber = 7;
    private string province_ = "";
    public string Province {
      get { return province_; }
      set {
        province_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "City" field.</summary>
    public const int CityFieldNumber = 8;
    private string city_ = "";
    public string City {
      get { return city_; }
      set {
        city_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Address" field.</summary>
    public const int AddressFieldNumber = 9;
    private string address_ = "";
    public string Address {
      get { return address_; }
      set {
        address_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Email" field.</summary>
    public const int EmailFieldNumber = 10;
    private string email_ = "";
    public string Email {
      get { return email_; }
      set {
        email_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "QQ" field.</summary>
    public const int QQFieldNumber = 11;
    private string qQ_ = "";
    public string QQ {
      get { return qQ_; }
      set {
        qQ_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "HeadImg" field.</summary>
    public const int HeadImgFieldNumber = 12;
    private string headImg_ = "";
    public string HeadImg {
      get { return headImg_; }
      set {
        headImg_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Status" field.</summary>
    public const int StatusFieldNumber = 13;
    private int status_;
    public int Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "Mobile" field.</summary>
    public const int MobileFieldNumber = 14;
    private string mobile_ = "";
    public string Mobile {
      get { return mobile_; }
      set {
        mobile_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Options" field.</summary>
    public const int OptionsFieldNumber = 15;
    private string options_ = "";
    public string Options {
      get { return options_; }
      set {
        options_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ModelID" field.</summary>
    public const int ModelIDFieldNumber = 16;
    /// <summary>
    /// Tag 130 is field 16 with wire type 2, the packed form: one tag, a byte length, then every
    /// value as a back-to-back varint. ModelID [1, 2, 300] writes tag bytes 130 1, length 4, then
    /// 1, 2, 172 2, so 7 bytes in all; an empty list writes nothing.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_modelID_codec
        = pb::FieldCodec.ForInt32(130);
    /// <summary>
    /// Readonly with only a getter: callers change the contents through the list but cannot replace
    /// it, so Equals, GetHashCode and WriteTo use it without null checks.
    /// </summary>
    private readonly pbc::RepeatedField<int> modelID_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> ModelID {
      get { return modelID_; }
    }

    /// <summary>Field number for the "GameID" field.</summary>
    public const int GameIDFieldNumber = 17;
    private string gameID_ = "";
    public string GameID {
      get { return gameID_; }
      set {
        gameID_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "NowModelID" field.</summary>
    public const int NowModelIDFieldNumber = 18;
    /// <summary>
    /// Unlike ModelID, NowModelID is a single int32 (field 18) and follows the usual
    /// zero-means-absent rule.
    /// </summary>
    private int nowModelID_;
    public int NowModelID {
      get { return nowModelID_; }
      set {
        nowModelID_ = value;
      }
    }

    /// <summary>Field number for the "UserPoints" field.</summary>
    public const int UserPointsFieldNumber = 19;
    /// <summary>
    /// Tag 154 is field 19, length-delimited. Each element is written with its own tag, a length
    /// and its body, so even an all-zero UserPointsMsg costs three bytes (two tag bytes and a zero
    /// length) and survives a round trip as a list entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::XMessage.UserPointsMsg> _repeated_userPoints_codec
        = pb::FieldCodec.ForMessage(154, global::XMessage.UserPointsMsg.Parser);
    /// <summary>
    /// The list starts empty and is owned by this instance; parsing and merging append to it rather
    /// than replace it.
    /// </summary>
    private readonly pbc::RepeatedField<global::XMessage.UserPointsMsg> userPoints_ = new pbc::RepeatedField<global::XMessage.UserPointsMsg>();
    public pbc::RepeatedField<global::XMessage.UserPointsMsg> UserPoints {
      get { return userPoints_; }
    }

    /// <summary>Field number for the "UserHeadimg" field.</summary>
    public const int UserHeadimgFieldNumber = 20;
    /// <summary>
    /// Tag 162 is 20*8+2; elements are parsed through UserHeadimgMsg.Parser, one per occurrence of
    /// the tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::XMessage.UserHeadimgMsg> _repeated_userHeadimg_codec
        = pb::FieldCodec.ForMessage(162, global::XMessage.UserHeadimgMsg.Parser);
    private readonly pbc::RepeatedField<global::XMessage.UserHeadimgMsg> userHeadimg_ = new pbc::RepeatedField<global::XMessage.UserHeadimgMsg>();
    public pbc::RepeatedField<global::XMessage.UserHeadimgMsg> UserHeadimg {
      get { return userHeadimg_; }
    }

    public override bool Equals(object other) {
      return Equals(other as UserInfoMsg);
    }

    /// <summary>
    /// Scalar fields are compared as in the smaller messages, and each list must match element by
    /// element in the same order.
    /// </summary>
    public bool Equals(UserInfoMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (Token != other.Token) return false;
      if (NickName != other.NickName) return false;
      if (TrueName != other.TrueName) return false;
      if (Sex != other.Sex) return false;
      if (Province != other.Province) return false;
      if (City != other.City) return false;
      if (Address != other.Address) return false;
      if (Email != other.Email) return false;
      if (QQ != other.QQ) return false;
      if (HeadImg != other.HeadImg) return false;
      if (Status != other.Status) return false;
      if (Mobile != other.Mobile) return false;
      if (Options != other.Options) return false;
      // List equality is positional: [1, 2] and [2, 1] are unequal, as are lists of different
      // length.
      if(!modelID_.Equals(other.modelID_)) return false;
      if (GameID != other.GameID) return false;
      if (NowModelID != other.NowModelID) return false;
      // Elements are compared with their own Equals, so two lists of equal UserPointsMsg values
      // match even when they are different instances.
      if(!userPoints_.Equals(other.userPoints_)) return false;
      if(!userHeadimg_.Equals(other.userHeadimg_)) return false;
      return true;
    }

    /// <summary>
    /// The scalar fields follow the skip-if-default pattern, while the lists are always folded in.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (ErrorCode.Length != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (Token.Length != 0) hash ^= Token.GetHashCode();
      if (NickName.Length != 0) hash ^= NickName.GetHashCode();
      if (TrueName.Length != 0) hash ^= TrueName.GetHashCode();
      if (Sex != 0) hash ^= Sex.GetHashCode();
      if (Province.Length != 0) hash ^= Province.GetHashCode();
      if (City.Length != 0) hash ^= City.GetHashCode();
      if (Address.Length != 0) hash ^= Address.GetHashCode();
      if (Email.Length != 0) hash ^= Email.GetHashCode();
      if (QQ.Length != 0) hash ^= QQ.GetHashCode();
      if (HeadImg.Length != 0) hash ^= HeadImg.GetHashCode();
      if (Status != 0) hash ^= Status.GetHashCode();
      if (Mobile.Length != 0) hash ^= Mobile.GetHashCode();
      if (Options.Length != 0) hash ^= Options.GetHashCode();
      // No emptiness check is needed here because the list's own hash is defined for an empty
      // list, and two empty lists hash alike.
      hash ^= modelID_.GetHashCode();
      if (GameID.Length != 0) hash ^= GameID.GetHashCode();
      if (NowModelID != 0) hash ^= NowModelID.GetHashCode();
      hash ^= userPoints_.GetHashCode();
      hash ^= userHeadimg_.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Fields 1 to 15 use one-byte tags. Field 16 onward go through codecs or two-byte WriteRawTag
    /// calls, in ascending field order throughout.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrorMessage);
      }
      if (Token.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Token);
      }
      if (NickName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(NickName);
      }
      if (TrueName.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(TrueName);
      }
      if (Sex != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Sex);
      }
      if (Province.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Province);
      }
      if (City.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(City);
      }
      if (Address.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Address);
      }
      if (Email.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(Email);
      }
      if (QQ.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(QQ);
      }
      if (HeadImg.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(HeadImg);
      }
      if (Status != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(Status);
      }
      if (Mobile.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(Mobile);
      }
      if (Options.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(Options);
      }
      // Placed between Options (15) and GameID (17) to keep ascending field order; the codec
      // chooses the packed layout and writes nothing for an empty list.
      modelID_.WriteTo(output, _repeated_modelID_codec);
      if (GameID.Length != 0) {
        // Field 17 with wire type 2 gives 17*8+2 = 138, which needs more than seven bits, so the
        // tag is the two-byte varint 138 1: the low seven bits 10 with the continuation bit set,
        // then 1.
        output.WriteRawTag(138, 1);
        output.WriteString(GameID);
      }
      if (NowModelID != 0) {
        // Field 18 as a varint gives 18*8+0 = 144, written as 144 1: the low seven bits 16 with
        // the continuation bit, then 1.
        output.WriteRawTag(144, 1);
        output.WriteInt32(NowModelID);
      }
      // Each UserPointsMsg element is written as tag 154, its length and its body; the list's
      // insertion order is kept on the wire.
      userPoints_.WriteTo(output, _repeated_userPoints_codec);
      userHeadimg_.WriteTo(output, _repeated_userHeadimg_codec);
    }

    /// <summary>
    /// Single-byte tags add 1 and two-byte tags add 2; the list codecs add their own tag and length
    /// bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (Token.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
      }
      if (NickName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NickName);
      }
      if (TrueName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TrueName);
      }
      if (Sex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Sex);
      }
      if (Province.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Province);
      }
      if (City.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(City);
      }
      if (Address.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Address);
      }
      if (Email.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Email);
      }
      if (QQ.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(QQ);
      }
      if (HeadImg.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HeadImg);
      }
      if (Status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
      }
      if (Mobile.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Mobile);
      }
      if (Options.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Options);
      }
      // Zero for an empty list; otherwise two tag bytes, the length prefix and the packed varints,
      // e.g. 7 for [1, 2, 300].
      size += modelID_.CalculateSize(_repeated_modelID_codec);
      if (GameID.Length != 0) {
        // 2 rather than 1 because the tag of field 17 takes two bytes, as the WriteRawTag call in
        // WriteTo shows; GameID "g1" costs 2 + 1 + 2 = 5.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(GameID);
      }
      if (NowModelID != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(NowModelID);
      }
      // Each element costs two tag bytes, a length varint and the element's own CalculateSize, so
      // an element {ModelID 1, Points 150} costs 2 + 1 + 5 = 8.
      size += userPoints_.CalculateSize(_repeated_userPoints_codec);
      size += userHeadimg_.CalculateSize(_repeated_userHeadimg_codec);
      return size;
    }

    /// <summary>
    /// Scalars follow the overwrite-if-non-default rule, but the three lists are appended to.
    /// </summary>
    public void MergeFrom(UserInfoMsg other) {
      if (other == null) {
        return;
      }
      if (other.ErrorCode.Length != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.Token.Length != 0) {
        Token = other.Token;
      }
      if (other.NickName.Length != 0) {
        NickName = other.NickName;
      }
      if (other.TrueName.Length != 0) {
        TrueName = other.TrueName;
      }
      if (other.Sex != 0) {
        Sex = other.Sex;
      }
      if (other.Province.Length != 0) {
        Province = other.Province;
      }
      if (other.City.Length != 0) {
        City = other.City;
      }
      if (other.Address.Length != 0) {
        Address = other.Address;
      }
      if (other.Email.Length != 0) {
        Email = other.Email;
      }
      if (other.QQ.Length != 0) {
        QQ = other.QQ;
      }
      if (other.HeadImg.Length != 0) {
        HeadImg = other.HeadImg;
      }
      if (other.Status != 0) {
        Status = other.Status;
      }
      if (other.Mobile.Length != 0) {
        Mobile = other.Mobile;
      }
      if (other.Options.Length != 0) {
        Options = other.Options;
      }
      // Appends rather than replaces: merging ModelID [3] into [1, 2] gives [1, 2, 3], and
      // duplicates such as [1] into [1] give [1, 1].
      modelID_.Add(other.modelID_);
      if (other.GameID.Length != 0) {
        GameID = other.GameID;
      }
      if (other.NowModelID != 0) {
        NowModelID = other.NowModelID;
      }
      // Appends the source's element references; the elements themselves are not copied by this
      // call.
      userPoints_.Add(other.userPoints_);
      userHeadimg_.Add(other.userHeadimg_);
    }

    /// <summary>
    /// As in the other readers, tags arrive already decoded into one number, so two-byte tags
    /// appear as single case labels.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            ErrorCode = input.ReadString();
            break;
          }
          case 18: {
            ErrorMessage = input.ReadString();
            break;
          }
          case 26: {
            Token = input.ReadString();
            break;
          }
          case 34: {
            NickName = input.ReadString();
            break;
          }
          case 42: {
            TrueName = input.ReadString();
            break;
          }
          case 48: {
            Sex = input.ReadInt32();
            break;
          }
          case 58: {
            Province = input.ReadString();
            break;
          }
          case 66: {
            City = input.ReadString();
            break;
          }
          case 74: {
            Address = input.ReadString();
            break;
          }
          case 82: {
            Email = input.ReadString();
            break;
          }
          case 90: {
            QQ = input.ReadString();
            break;
          }
          case 98: {
            HeadImg = input.ReadString();
            break;
          }
          case 104: {
            Status = input.ReadInt32();
            break;
          }
          case 114: {
            Mobile = input.ReadString();
            break;
          }
          case 122: {
            Options = input.ReadString();
            break;
          }
          // Accepts both the packed form (130) and the unpacked form (128 = 16*8+0, one varint per
          // tag), so either encoding from a sender fills the same list; AddEntriesFrom reads the
          // tag just consumed to pick the layout, and both forms append.
          case 130:
          case 128: {
            modelID_.AddEntriesFrom(input, _repeated_modelID_codec);
            break;
          }
          // ReadTag returns the decoded tag value, so the bytes 138 1 written for GameID arrive
          // here as the single number 138.
          case 138: {
            GameID = input.ReadString();
            break;
          }
          // The two bytes 144 1 decode to 144, field 18 as a varint.
          case 144: {
            NowModelID = input.ReadInt32();
            break;
          }
          // Each occurrence of tag 154 appends one UserPointsMsg built by its Parser, so elements
          // accumulate across the stream and across repeated MergeFrom calls.
          case 154: {
            userPoints_.AddEntriesFrom(input, _repeated_userPoints_codec);
            break;
          }
          // Tag 162 elements are appended the same way, each parsed within its own length limit.
          case 162: {
            userHeadimg_.AddEntriesFrom(input, _repeated_userHeadimg_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds seven string fields numbered 1 to 7. Its Openid and Unionid are separate properties from
  /// LoginMsg's OpenID and UnionID, spelled differently and numbered 6 and 7 instead of 3 and 4, so
  /// copying between the two types has to map them by hand.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class UserBindMsg : pb::IMessage<UserBindMsg> {
    private static readonly pb::MessageParser<UserBindMsg> _parser = new pb::MessageParser<UserBindMsg>(() => new UserBindMsg());
    public static pb::MessageParser<UserBindMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Position 6 in the schema's message list.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[6]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public UserBindMsg() {
    }

    /// <summary>
    /// Copies the seven string references; the result is independent since none can be changed in
    /// place.
    /// </summary>
    public UserBindMsg(UserBindMsg other) : this() {
      errorCode_ = other.errorCode_;
      errorMessage_ = other.errorMessage_;
      token_ = other.token_;
      mobile_ = other.mobile_;
      password_ = other.password_;
      openid_ = other.openid_;
      unionid_ = other.unionid_;
    }

    public UserBindMsg Clone() {
      return new UserBindMsg(this);
    }

    /// <summary>Field number for the "ErrorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 1;
    private string errorCode_ = "";
    public string ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 2;
    private string errorMessage_ = "";
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        errorMessage_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Token" field.</summary>
    public const int TokenFieldNumber = 3;
    private string token_ = "";
    public string Token {
      get { return token_; }
      set {
        token_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Mobile" field.</summary>
    public const int MobileFieldNumber = 4;
    private string mobile_ = "";
    public string Mobile {
      get { return mobile_; }
      set {
        mobile_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Password" field.</summary>
    public const int PasswordFieldNumber = 5;
    private string password_ = "";
    public string Password {
      get { return password_; }
      set {
        password_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Openid" field.</summary>
    public const int OpenidFieldNumber = 6;
    /// <summary>
    /// Field 6 with tag 50; an empty value is treated as unset everywhere.
    /// </summary>
    private string openid_ = "";
    public string Openid {
      get { return openid_; }
      set {
        openid_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Unionid" field.</summary>
    public const int UnionidFieldNumber = 7;
    private string unionid_ = "";
    public string Unionid {
      get { return unionid_; }
      set {
        unionid_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as UserBindMsg);
    }

    /// <summary>
    /// All seven strings must match ordinally; comparison stops at the first difference.
    /// </summary>
    public bool Equals(UserBindMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (Token != other.Token) return false;
      if (Mobile != other.Mobile) return false;
      if (Password != other.Password) return false;
      if (Openid != other.Openid) return false;
      if (Unionid != other.Unionid) return false;
      return true;
    }

    /// <summary>
    /// Empty strings contribute nothing, keeping the hash in line with Equals for defaulted fields.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (ErrorCode.Length != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (Token.Length != 0) hash ^= Token.GetHashCode();
      if (Mobile.Length != 0) hash ^= Mobile.GetHashCode();
      if (Password.Length != 0) hash ^= Password.GetHashCode();
      if (Openid.Length != 0) hash ^= Openid.GetHashCode();
      if (Unionid.Length != 0) hash ^= Unionid.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Tags run 10, 18, 26, 34, 42, 50, 58 for fields 1 to 7, all length-delimited.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrorMessage);
      }
      if (Token.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Token);
      }
      if (Mobile.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Mobile);
      }
      if (Password.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Password);
      }
      if (Openid.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Openid);
      }
      if (Unionid.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Unionid);
      }
    }

    /// <summary>
    /// Each non-empty string adds one tag byte plus ComputeStringSize: a Token "t" and Openid "o"
    /// give (1+1+1) + (1+1+1) = 6.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (Token.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
      }
      if (Mobile.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Mobile);
      }
      if (Password.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Password);
      }
      if (Openid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Openid);
      }
      if (Unionid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Unionid);
      }
      return size;
    }

    /// <summary>
    /// Merging copies only non-empty strings, so a bind message carrying just Mobile updates Mobile
    /// and leaves the rest as they were.
    /// </summary>
    public void MergeFrom(UserBindMsg other) {
      if (other == null) {
        return;
      }
      if (other.ErrorCode.Length != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.Token.Length != 0) {
        Token = other.Token;
      }
      if (other.Mobile.Length != 0) {
        Mobile = other.Mobile;
      }
      if (other.Password.Length != 0) {
        Password = other.Password;
      }
      if (other.Openid.Length != 0) {
        Openid = other.Openid;
      }
      if (other.Unionid.Length != 0) {
        Unionid = other.Unionid;
      }
    }

    /// <summary>
    /// Unknown tags are skipped and lost; the seven known tags each overwrite their field with the
    /// last value read.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            ErrorCode = input.ReadString();
            break;
          }
          case 18: {
            ErrorMessage = input.ReadString();
            break;
          }
          case 26: {
            Token = input.ReadString();
            break;
          }
          case 34: {
            Mobile = input.ReadString();
            break;
          }
          case 42: {
            Password = input.ReadString();
            break;
          }
          // Tag 50 here is Openid; the same tag is Password in LoginMsg and Type in VersionMsg,
          // since tags only have meaning within one message type.
          case 50: {
            Openid = input.ReadString();
            break;
          }
          case 58: {
            Unionid = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds ErrorCode, ErrorMessage, Version and Url as strings, Status as an int32 (field 5, tag
  /// 40) and Type as a string (field 6, tag 50).
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class VersionMsg : pb::IMessage<VersionMsg> {
    private static readonly pb::MessageParser<VersionMsg> _parser = new pb::MessageParser<VersionMsg>(() => new VersionMsg());
    public static pb::MessageParser<VersionMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Position 7 in the schema's message list.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[7]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public VersionMsg() {
    }

    /// <summary>
    /// Copies five string references and one int; the clone shares nothing mutable with the source.
    /// </summary>
    public VersionMsg(VersionMsg other) : this() {
      errorCode_ = other.errorCode_;
      errorMessage_ = other.errorMessage_;
      version_ = other.version_;
      url_ = other.url_;
      status_ = other.status_;
      type_ = other.type_;
    }

    public VersionMsg Clone() {
      return new VersionMsg(this);
    }

    /// <summary>Field number for the "ErrorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 1;
    private string errorCode_ = "";
    public string ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 2;
    private string errorMessage_ = "";
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        errorMessage_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Version" field.</summary>
    public const int VersionFieldNumber = 3;
    private string version_ = "";
    public string Version {
      get { return version_; }
      set {
        version_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Url" field.</summary>
    public const int UrlFieldNumber = 4;
    private string url_ = "";
    public string Url {
      get { return url_; }
      set {
        url_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Status" field.</summary>
    public const int StatusFieldNumber = 5;
    /// <summary>
    /// Zero Status is never written and cannot be told apart from an absent one on the receiving
    /// side.
    /// </summary>
    private int status_;
    public int Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "Type" field.</summary>
    public const int TypeFieldNumber = 6;
    /// <summary>
    /// Type is a string in this message, so an empty Type is omitted and any comparison on it is
    /// ordinal.
    /// </summary>
    private string type_ = "";
    public string Type {
      get { return type_; }
      set {
        type_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as VersionMsg);
    }

    /// <summary>
    /// Compares all six fields; null is unequal and the same reference is equal.
    /// </summary>
    public bool Equals(VersionMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (Version != other.Version) return false;
      if (Url != other.Url) return false;
      if (Status != other.Status) return false;
      if (Type != other.Type) return false;
      return true;
    }

    /// <summary>
    /// Non-default fields only, the same pattern as the other messages.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (ErrorCode.Length != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (Version.Length != 0) hash ^= Version.GetHashCode();
      if (Url.Length != 0) hash ^= Url.GetHashCode();
      if (Status != 0) hash ^= Status.GetHashCode();
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Field order is 1 to 6; Status is the only varint, with tag 5*8+0 = 40.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrorMessage);
      }
      if (Version.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Version);
      }
      if (Url.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Url);
      }
      // Status 1 is written as the two bytes 40 1.
      if (Status != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Status);
      }
      if (Type.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Type);
      }
    }

    /// <summary>
    /// Version "1.2.0" (5 bytes) and Status 1 give (1+1+5) + (1+1) = 9 bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (Version.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Version);
      }
      if (Url.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Url);
      }
      if (Status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
      }
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      return size;
    }

    /// <summary>
    /// A zero Status or empty string in the source leaves the current value in place.
    /// </summary>
    public void MergeFrom(VersionMsg other) {
      if (other == null) {
        return;
      }
      if (other.ErrorCode.Length != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.Version.Length != 0) {
        Version = other.Version;
      }
      if (other.Url.Length != 0) {
        Url = other.Url;
      }
      if (other.Status != 0) {
        Status = other.Status;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
    }

    /// <summary>
    /// Reads until tag 0, dropping unknown fields; each known tag overwrites its field.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            ErrorCode = input.ReadString();
            break;
          }
          case 18: {
            ErrorMessage = input.ReadString();
            break;
          }
          case 26: {
            Version = input.ReadString();
            break;
          }
          case 34: {
            Url = input.ReadString();
            break;
          }
          // Only the varint form of field 5 is accepted; other wire types for it are skipped.
          case 40: {
            Status = input.ReadInt32();
            break;
          }
          case 50: {
            Type = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds ErrorCode, ErrorMessage, Token, SerialNo and ModelId as strings plus an int32 Mark
  /// (field 6, tag 48). ModelId is a string here, unlike the int ModelID of UserPointsMsg, so
  /// values passing between them need conversion.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SerialnoMsg : pb::IMessage<SerialnoMsg> {
    private static readonly pb::MessageParser<SerialnoMsg> _parser = new pb::MessageParser<SerialnoMsg>(() => new SerialnoMsg());
    public static pb::MessageParser<SerialnoMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Position 8 in the schema's message list.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[8]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public SerialnoMsg() {
    }

    /// <summary>
    /// Copies five string references and the Mark integer into the new instance.
    /// </summary>
    public SerialnoMsg(SerialnoMsg other) : this() {
      errorCode_ = other.errorCode_;
      errorMessage_ = other.errorMessage_;
      token_ = other.token_;
      serialNo_ = other.serialNo_;
      modelId_ = other.modelId_;
      mark_ = other.mark_;
    }

    public SerialnoMsg Clone() {
      return new SerialnoMsg(this);
    }

    /// <summary>Field number for the "ErrorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 1;
    private string errorCode_ = "";
    public string ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 2;
    private string errorMessage_ = "";
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        errorMessage_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Token" field.</summary>
    public const int TokenFieldNumber = 3;
    private string token_ = "";
    public string Token {
      get { return token_; }
      set {
        token_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "SerialNo" field.</summary>
    public const int SerialNoFieldNumber = 4;
    private string serialNo_ = "";
    public string SerialNo {
      get { return serialNo_; }
      set {
        serialNo_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ModelId" field.</summary>
    public const int ModelIdFieldNumber = 5;
    /// <summary>
    /// Field 5 with tag 42, length-delimited because it is a string in this message.
    /// </summary>
    private string modelId_ = "";
    public string ModelId {
      get { return modelId_; }
      set {
        modelId_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Mark" field.</summary>
    public const int MarkFieldNumber = 6;
    /// <summary>
    /// An int32 varint; zero means not set and is never written.
    /// </summary>
    private int mark_;
    public int Mark {
      get { return mark_; }
      set {
        mark_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as SerialnoMsg);
    }

    /// <summary>
    /// All six fields must match; the string fields compare ordinally.
    /// </summary>
    public bool Equals(SerialnoMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (Token != other.Token) return false;
      if (SerialNo != other.SerialNo) return false;
      if (ModelId != other.ModelId) return false;
      if (Mark != other.Mark) return false;
      return true;
    }

    /// <summary>
    /// Skips empty strings and a zero Mark so defaults leave the hash unchanged.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (ErrorCode.Length != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (Token.Length != 0) hash ^= Token.GetHashCode();
      if (SerialNo.Length != 0) hash ^= SerialNo.GetHashCode();
      if (ModelId.Length != 0) hash ^= ModelId.GetHashCode();
      if (Mark != 0) hash ^= Mark.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields 1 to 6 in order; Mark goes last with tag 6*8+0 = 48.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrorMessage);
      }
      if (Token.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Token);
      }
      if (SerialNo.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(SerialNo);
      }
      if (ModelId.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(ModelId);
      }
      if (Mark != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Mark);
      }
    }

    /// <summary>
    /// SerialNo "ABC123" and Mark 1 give (1+1+6) + (1+1) = 10 bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (Token.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
      }
      if (SerialNo.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SerialNo);
      }
      if (ModelId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ModelId);
      }
      // A negative Mark is sign-extended to ten varint bytes, so Mark -1 adds 11 bytes.
      if (Mark != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Mark);
      }
      return size;
    }

    /// <summary>
    /// Only a non-empty string or a non-zero Mark from the source replaces this instance's value;
    /// null is ignored.
    /// </summary>
    public void MergeFrom(SerialnoMsg other) {
      if (other == null) {
        return;
      }
      if (other.ErrorCode.Length != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.Token.Length != 0) {
        Token = other.Token;
      }
      if (other.SerialNo.Length != 0) {
        SerialNo = other.SerialNo;
      }
      if (other.ModelId.Length != 0) {
        ModelId = other.ModelId;
      }
      if (other.Mark != 0) {
        Mark = other.Mark;
      }
    }

    /// <summary>
    /// Loops until tag 0. Unknown tags are skipped and discarded, and a repeated known tag leaves
    /// its last value.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            ErrorCode = input.ReadString();
            break;
          }
          case 18: {
            ErrorMessage = input.ReadString();
            break;
          }
          case 26: {
            Token = input.ReadString();
            break;
          }
          case 34: {
            SerialNo = input.ReadString();
            break;
          }
          case 42: {
            ModelId = input.ReadString();
            break;
          }
          // Tag 48 is Mark in varint form; a length-delimited Mark would carry tag 50 and be
          // skipped.
          case 48: {
            Mark = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
