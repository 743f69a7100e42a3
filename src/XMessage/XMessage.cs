using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

#region Designer generated code

namespace XMessage {

  /// <summary>Holder for reflection information generated from XMessage.proto</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class XMessageReflection {

    #region Descriptor
    /// <summary>File descriptor for XMessage.proto</summary>
    public static Google.Protobuf.Reflection.FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static Google.Protobuf.Reflection.FileDescriptor descriptor;

    static XMessageReflection() {
      // The descriptor bytes are embedded as Base64 split over many literals. Changing any piece
      // changes the schema that reflection and JSON formatting see, but not the hand-written read
      // and write paths below.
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
      // The order of entries in this array must match the order of message types in the
      // descriptor. Each class finds its descriptor by position, as in MessageTypes[0] for
      // ErrorMsg and MessageTypes[1] for LoginMsg.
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
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ErrorMsg : pb::IMessage<ErrorMsg> {
    private static readonly pb::MessageParser<ErrorMsg> _parser = new pb::MessageParser<ErrorMsg>(() => new ErrorMsg());
    public static pb::MessageParser<ErrorMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 0 must stay in step with the position of ErrorMsg in the file descriptor. Reordering
      // messages without updating this index would give the wrong descriptor.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[0]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ErrorMsg() {
    }

    /// <summary>
    /// Strings are immutable, so copying the references gives a fully independent copy.
    /// </summary>
    public ErrorMsg(ErrorMsg other) : this() {
      errorCode_ = other.errorCode_;
      errorMessage_ = other.errorMessage_;
      errorType_ = other.errorType_;
    }

    public ErrorMsg Clone() {
      return new ErrorMsg(this);
    }

    /// <summary>Field number for the "ErrorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 1;
    /// <summary>
    /// Defaults to the empty string, not null. This matches what a parse produces when the field is
    /// absent.
    /// </summary>
    private string errorCode_ = "";
    public string ErrorCode {
      get { return errorCode_; }
      set {
        // Null is rejected with an exception, so the field is never null. Equals, GetHashCode and
        // WriteTo rely on this when they read Length without a null check.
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
    private int errorType_;
    public int ErrorType {
      get { return errorType_; }
      set {
        errorType_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ErrorMsg);
    }
    /// <summary>
    /// Null compares unequal, and the same instance compares equal before any field is checked.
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

    public override int GetHashCode() {
      // Fields at their default value are left out of the hash. This keeps the hash consistent
      // with Equals, since equal messages have equal fields, and equal fields are skipped or
      // included alike.
      int hash = 1;
      // The hash is built with XOR, so two fields with the same value cancel each other. The hash
      // stays correct but can collide more often.
      if (ErrorCode.Length != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (ErrorType != 0) hash ^= ErrorType.GetHashCode();
      return hash;
    }

    public override string ToString() {
      // This produces a diagnostic JSON form for logging. It is not meant to be parsed back.
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Empty strings and zero numbers are never written. A reader therefore cannot tell an unset
      // field from one explicitly set to its default.
      if (ErrorCode.Length != 0) {
        // A tag is the field number shifted left three bits, combined with the wire type. For
        // field 1, length-delimited (type 2): 1 << 3 | 2 = 10.
        output.WriteRawTag(10);
        output.WriteString(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrorMessage);
      }
      if (ErrorType != 0) {
        // Field 3 uses varint wire type 0, so its tag is 3 << 3 | 0 = 24. ReadInt32 in MergeFrom
        // must match this type, or the field is skipped as unknown.
        output.WriteRawTag(24);
        output.WriteInt32(ErrorType);
      }
    }

    /// <summary>
    /// The result must agree byte for byte with what WriteTo emits. Callers use it to size buffers
    /// and length prefixes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode.Length != 0) {
        // The leading 1 is the tag size. It is one byte because every tag here stays below 128. A
        // field number of 16 or more would need two tag bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (ErrorType != 0) {
        // ComputeInt32Size sign-extends negative values, so a negative ErrorType costs ten bytes
        // on the wire rather than five.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorType);
      }
      return size;
    }

    /// <summary>
    /// A null source is ignored. Only non-default fields overwrite this instance, so an empty
    /// string or zero in the source never clears a value already set here.
    /// </summary>
    public void MergeFrom(ErrorMsg other) {
      if (other == null) {
        return;
      }
      // Merging cannot reset ErrorCode to empty. To clear a field, set the property directly.
      if (other.ErrorCode.Length != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.ErrorType != 0) {
        ErrorType = other.ErrorType;
      }
    }

    /// <summary>
    /// Fields are set through the properties, so the same null check applies. ReadString never
    /// returns null, so that check never fails here.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Fields may arrive in any
      // order, and a repeated tag overwrites the earlier value, so the last one wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and not kept. Fields from a newer schema are lost when this
            // message is parsed and written again.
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
          case 24: {
            ErrorType = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class LoginMsg : pb::IMessage<LoginMsg> {
    private static readonly pb::MessageParser<LoginMsg> _parser = new pb::MessageParser<LoginMsg>(() => new LoginMsg());
    public static pb::MessageParser<LoginMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 1 ties LoginMsg to the second message type in the descriptor. It must move together
      // with any reordering there.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[1]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public LoginMsg() {
    }

    /// <summary>
    /// The copy includes Password and Token, so a clone carries the same credentials as the source.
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

    /// <summary>
    /// Clone is shallow only in name. Every field is an immutable string, so the clone shares no
    /// mutable state.
    /// </summary>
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

    /// <summary>
    /// Any object that is not a LoginMsg, including null, compares unequal.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as LoginMsg);
    }
    /// <summary>
    /// Password and Token take part in equality, so two logins that differ only in credentials are
    /// unequal.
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
    /// Password and Token feed into the hash. Such a value should not be logged where the message
    /// content needs to stay private.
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

    /// <summary>
    /// The diagnostic string includes every non-empty field, Password and Token among them.
    /// </summary>
    public override string ToString() {
      return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Fields are written in field-number order, 1 through 9. Tags step by 8 because each field
    /// number adds one position above the three type bits: 10, 18, 26 and so on up to 74.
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
      if (Unique.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Unique);
      }
    }

    /// <summary>
    /// Each field costs one tag byte plus its length prefix and UTF-8 bytes. For example, an
    /// 11-character ASCII Mobile adds 1 + 1 + 11 = 13 bytes.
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
    /// Only non-empty source strings replace values here. Merging a message with an empty Token
    /// keeps the current Token.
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
    /// Every field is length-delimited, so every tag ends in wire type 2. A field that arrives with
    /// another wire type falls to the default case and is skipped.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // SkipLastField uses the wire type of the tag just read to know how many bytes to pass
            // over.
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
          case 74: {
            Unique = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
