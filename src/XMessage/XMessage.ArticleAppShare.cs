/*
 * Defines nine message classes that hold article, app-version, share, transfer, store and service
 * data and turn it to and from the protobuf binary wire format through the Google.Protobuf
 * runtime. Each class keeps plain fields behind setters that reject null. WriteTo emits only
 * non-default fields in field-number order, CalculateSize predicts exactly that byte count, and
 * MergeFrom(CodedInputStream), driven by the static Parser, reads tags back into the same fields.
 * Messages nest: ArticleListMsg carries a list of ArticleInfoMsg, which in turn carries a list of
 * ArticlePageMsg, and their shared static codecs keep the nested encoding consistent in both
 * directions. An empty string or a zero int is treated as unset everywhere, so it is never
 * written, never hashed and never copied by a merge.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using System;
using System.Diagnostics;
namespace XMessage {
  /// <summary>
  /// Holds one page of an article as six string fields: an ID, a title, three media links and the
  /// page text. ArticleInfoMsg stores a list of these as its field 10, and parses them through this
  /// class's Parser.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ArticlePageMsg : pb::IMessage<ArticlePageMsg> {
    /// <summary>
    /// One parser is shared by all callers; each parse starts from a fresh empty instance made by
    /// this lambda and fills it through MergeFrom(CodedInputStream), so state never leaks between
    /// parses.
    /// </summary>
    private static readonly pb::MessageParser<ArticlePageMsg> _parser = new pb::MessageParser<ArticlePageMsg>(() => new ArticlePageMsg());
    public static pb::MessageParser<ArticlePageMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 9 picks this type's descriptor from the shared file descriptor's message list, which
      // follows the order of declaration in the schema; reflection and the JSON text from ToString
      // depend on this index pointing at the matching message.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[9]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ArticlePageMsg() {
    }

    /// <summary>
    /// Strings are immutable, so copying the references gives a copy whose fields cannot be changed
    /// through the source object; no element needs deep copying in this type.
    /// </summary>
    public ArticlePageMsg(ArticlePageMsg other) : this() {
      iD_ = other.iD_;
      title_ = other.title_;
      imgUrl_ = other.imgUrl_;
      videoUrl_ = other.videoUrl_;
      audioUrl_ = other.audioUrl_;
      words_ = other.words_;
    }

    public ArticlePageMsg Clone() {
      return new ArticlePageMsg(this);
    }

    /// <summary>Field number for the "ID" field.</summary>
    public const int IDFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string rather than null, and the setter keeps it non-null, so every
    /// Length check in WriteTo, CalculateSize, GetHashCode and MergeFrom can read it without a null
    /// guard.
    /// </summary>
    private string iD_ = "";
    public string ID {
      get { return iD_; }
      set {
        // CheckNotNull throws ArgumentNullException on null and otherwise returns the value
        // unchanged; to clear the field, assign the empty string instead.
        iD_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Title" field.</summary>
    public const int TitleFieldNumber = 2;
    private string title_ = "";
    public string Title {
      get { return title_; }
      set {
        title_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ImgUrl" field.</summary>
    public const int ImgUrlFieldNumber = 3;
    private string imgUrl_ = "";
    public string ImgUrl {
      get { return imgUrl_; }
      set {
        imgUrl_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "VideoUrl" field.</summary>
    public const int VideoUrlFieldNumber = 4;
    private string videoUrl_ = "";
    public string VideoUrl {
      get { return videoUrl_; }
      set {
        videoUrl_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "AudioUrl" field.</summary>
    public const int AudioUrlFieldNumber = 5;
    private string audioUrl_ = "";
    public string AudioUrl {
      get { return audioUrl_; }
      set {
        audioUrl_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Words" field.</summary>
    public const int WordsFieldNumber = 6;
    private string words_ = "";
    public string Words {
      get { return words_; }
      set {
        words_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// The "as" cast turns any object of another type, or null, into null, which the typed overload
    /// below answers with false.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as ArticlePageMsg);
    }

    /// <summary>
    /// Two messages are equal when every field matches; an unset field and one explicitly set to
    /// the empty string look the same here because both hold "".
    /// </summary>
    public bool Equals(ArticlePageMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality in C# compares characters ordinally, so values differing only in case,
      // such as "a1" and "A1", count as different.
      if (ID != other.ID) return false;
      if (Title != other.Title) return false;
      if (ImgUrl != other.ImgUrl) return false;
      if (VideoUrl != other.VideoUrl) return false;
      if (AudioUrl != other.AudioUrl) return false;
      if (Words != other.Words) return false;
      return true;
    }

    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each non-empty field, so an empty message hashes to
      // 1. XOR can cancel: with ID and Title both "x" the two hashes cancel and the result is
      // again 1, which only costs a collision because Equals still decides.
      int hash = 1;
      if (ID.Length != 0) hash ^= ID.GetHashCode();
      if (Title.Length != 0) hash ^= Title.GetHashCode();
      if (ImgUrl.Length != 0) hash ^= ImgUrl.GetHashCode();
      if (VideoUrl.Length != 0) hash ^= VideoUrl.GetHashCode();
      if (AudioUrl.Length != 0) hash ^= AudioUrl.GetHashCode();
      if (Words.Length != 0) hash ^= Words.GetHashCode();
      return hash;
    }

    public override string ToString() {
      // Produces the diagnostic JSON text of the message, which relies on the descriptor chosen
      // above.
      return pb.JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Each non-empty string goes out as a one-byte tag, a varint length and the UTF-8 bytes, in
    /// ascending field number; a message with all fields empty writes nothing at all.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (ID.Length != 0) {
        // A tag is the field number shifted left by three, ORed with the wire type; field 1 with
        // wire type 2 (length-delimited) gives (1 << 3) | 2 = 10, and the same rule yields 18, 26,
        // 34, 42 and 50 for fields 2 to 6.
        output.WriteRawTag(10);
        output.WriteString(ID);
      }
      if (Title.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Title);
      }
      if (ImgUrl.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ImgUrl);
      }
      if (VideoUrl.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(VideoUrl);
      }
      if (AudioUrl.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(AudioUrl);
      }
      if (Words.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Words);
      }
    }

    /// <summary>
    /// Must agree byte for byte with WriteTo, since callers use it to size buffers and nested
    /// length prefixes before writing; any field added to one method has to be added to the other.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ID.Length != 0) {
        // The tag costs one byte because every field number here is below 16; ComputeStringSize
        // adds the varint length plus the UTF-8 byte count, so ID "abc" costs 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ID);
      }
      if (Title.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Title);
      }
      if (ImgUrl.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ImgUrl);
      }
      if (VideoUrl.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(VideoUrl);
      }
      if (AudioUrl.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AudioUrl);
      }
      if (Words.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Words);
      }
      return size;
    }

    /// <summary>
    /// Copies a field from the other message only when it is non-empty, so merging can fill or
    /// overwrite values but can never clear one back to "". A null argument leaves this message
    /// unchanged.
    /// </summary>
    public void MergeFrom(ArticlePageMsg other) {
      if (other == null) {
        return;
      }
      if (other.ID.Length != 0) {
        ID = other.ID;
      }
      if (other.Title.Length != 0) {
        Title = other.Title;
      }
      if (other.ImgUrl.Length != 0) {
        ImgUrl = other.ImgUrl;
      }
      if (other.VideoUrl.Length != 0) {
        VideoUrl = other.VideoUrl;
      }
      if (other.AudioUrl.Length != 0) {
        AudioUrl = other.AudioUrl;
      }
      if (other.Words.Length != 0) {
        Words = other.Words;
      }
    }

    /// <summary>
    /// Reads tag after tag until ReadTag returns 0, which happens at the end of the input or of the
    /// current length limit when this message is nested inside another.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below is skipped, including a known field number arriving with
            // an unexpected wire type; skipped data is not kept, so writing the message again
            // drops it.
            input.SkipLastField();
            break;
          case 10: {
            // If the same field appears more than once in the input, each later value replaces the
            // earlier one, so the last occurrence wins.
            ID = input.ReadString();
            break;
          }
          case 18: {
            Title = input.ReadString();
            break;
          }
          case 26: {
            ImgUrl = input.ReadString();
            break;
          }
          case 34: {
            VideoUrl = input.ReadString();
            break;
          }
          case 42: {
            AudioUrl = input.ReadString();
            break;
          }
          case 50: {
            Words = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// -------------文章相关数据
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ArticleInfoMsg : pb::IMessage<ArticleInfoMsg> {
    /// <summary>
    /// Parses article-level data: error code and message, ID, title, board ID, description,
    /// thumbnail, remark, a Total string and the PageList of ArticlePageMsg entries; ArticleListMsg
    /// parses each of its list entries through this parser.
    /// </summary>
    private static readonly pb::MessageParser<ArticleInfoMsg> _parser = new pb::MessageParser<ArticleInfoMsg>(() => new ArticleInfoMsg());
    /// <summary>
    /// Codec for field 10: tag 82 is (10 &lt;&lt; 3) | 2, and each page travels as a
    /// length-delimited nested ArticlePageMsg read by that class's Parser. WriteTo, CalculateSize
    /// and MergeFrom all use this one codec, which keeps their encodings in agreement.
    /// </summary>
    private static readonly pb::FieldCodec<global::XMessage.ArticlePageMsg> _repeated_pageList_codec
        = pb::FieldCodec.ForMessage(82, global::XMessage.ArticlePageMsg.Parser);
    /// <summary>
    /// Created once per instance and readonly, so the list is never null; the PageList property
    /// exposes it without a setter, and callers change its contents in place.
    /// </summary>
    private readonly pbc::RepeatedField<global::XMessage.ArticlePageMsg> pageList_ = new pbc::RepeatedField<global::XMessage.ArticlePageMsg>();

    public ArticleInfoMsg() {
    }

    /// <summary>
    /// Chains to the parameterless constructor, so the field initializers run before the fields are
    /// overwritten with the source's values.
    /// </summary>
    public ArticleInfoMsg(ArticleInfoMsg other) : this() {
      errorCode_ = other.errorCode_;
      errorMessage_ = other.errorMessage_;
      iD_ = other.iD_;
      title_ = other.title_;
      boardID_ = other.boardID_;
      description_ = other.description_;
      thumbImg_ = other.thumbImg_;
      remark_ = other.remark_;
      total_ = other.total_;
      // The copy gets its own list from Clone, so adding or removing pages on one message does not
      // change the other; the empty list made by the initializer is replaced here.
      pageList_ = other.pageList_.Clone();
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public static pb::MessageParser<ArticleInfoMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 10 selects this type in the shared file descriptor's message list.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[10]; }
    }

    public ArticleInfoMsg Clone() {
      return new ArticleInfoMsg(this);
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

    /// <summary>Field number for the "ID" field.</summary>
    public const int IDFieldNumber = 3;
    private string iD_ = "";
    public string ID {
      get { return iD_; }
      set {
        iD_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Title" field.</summary>
    public const int TitleFieldNumber = 4;
    private string title_ = "";
    public string Title {
      get { return title_; }
      set {
        title_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "BoardID" field.</summary>
    public const int BoardIDFieldNumber = 5;
    private string boardID_ = "";
    public string BoardID {
      get { return boardID_; }
      set {
        boardID_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 6;
    private string description_ = "";
    public string Description {
      get { return description_; }
      set {
        description_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ThumbImg" field.</summary>
    public const int ThumbImgFieldNumber = 7;
    private string thumbImg_ = "";
    public string ThumbImg {
      get { return thumbImg_; }
      set {
        thumbImg_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Remark" field.</summary>
    public const int RemarkFieldNumber = 8;
    private string remark_ = "";
    public string Remark {
      get { return remark_; }
      set {
        remark_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Total" field.</summary>
    public const int TotalFieldNumber = 9;
    /// <summary>
    /// Total is kept as text, not a number, so it is compared and hashed as a string: "10" and
    /// "010" are different values.
    /// </summary>
    private string total_ = "";
    public string Total {
      get { return total_; }
      set {
        total_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "PageList" field.</summary>
    public const int PageListFieldNumber = 10;
    /// <summary>
    /// Read-only property: to replace the pages, clear the list and add new ones, because the list
    /// itself cannot be swapped.
    /// </summary>
    public pbc::RepeatedField<global::XMessage.ArticlePageMsg> PageList {
      get { return pageList_; }
    }

    public override bool Equals(object other) {
      return Equals(other as ArticleInfoMsg);
    }

    public bool Equals(ArticleInfoMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (ID != other.ID) return false;
      if (Title != other.Title) return false;
      if (BoardID != other.BoardID) return false;
      if (Description != other.Description) return false;
      if (ThumbImg != other.ThumbImg) return false;
      if (Remark != other.Remark) return false;
      if (Total != other.Total) return false;
      // List equality compares the counts and then each page in order with ArticlePageMsg.Equals,
      // so the same pages in another order make the messages unequal.
      if(!pageList_.Equals(other.pageList_)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (ErrorCode.Length != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (ID.Length != 0) hash ^= ID.GetHashCode();
      if (Title.Length != 0) hash ^= Title.GetHashCode();
      if (BoardID.Length != 0) hash ^= BoardID.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (ThumbImg.Length != 0) hash ^= ThumbImg.GetHashCode();
      if (Remark.Length != 0) hash ^= Remark.GetHashCode();
      if (Total.Length != 0) hash ^= Total.GetHashCode();
      // The list's hash is mixed in even when the list is empty, unlike the string fields, which
      // are skipped when empty.
      hash ^= pageList_.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes the nine string fields with tags 10 through 74, fields 1 to 9 each shifted left by
    /// three and ORed with wire type 2, then the pages last, matching field 10's position in the
    /// ascending order.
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
      if (ID.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ID);
      }
      if (Title.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Title);
      }
      if (BoardID.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(BoardID);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Description);
      }
      if (ThumbImg.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(ThumbImg);
      }
      if (Remark.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Remark);
      }
      if (Total.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Total);
      }
      // Writes each page as tag 82, a varint length and the page's own bytes; an empty list writes
      // nothing.
      pageList_.WriteTo(output, _repeated_pageList_codec);
    }

    public int CalculateSize() {
      int size = 0;
      if (ErrorCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (ID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ID);
      }
      if (Title.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Title);
      }
      if (BoardID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BoardID);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (ThumbImg.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ThumbImg);
      }
      if (Remark.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Remark);
      }
      if (Total.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Total);
      }
      // For each page the codec counts one tag byte, the length varint and the page's
      // CalculateSize; a page with only ID "abc" is 5 bytes inside, so it adds 1 + 1 + 5 = 7.
      size += pageList_.CalculateSize(_repeated_pageList_codec);
      return size;
    }

    /// <summary>
    /// Scalar fields follow the same rule as ArticlePageMsg: only non-empty values overwrite. The
    /// page list is appended to rather than replaced, so merging the same message twice gives
    /// duplicate pages.
    /// </summary>
    public void MergeFrom(ArticleInfoMsg other) {
      if (other == null) {
        return;
      }
      if (other.ErrorCode.Length != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.ID.Length != 0) {
        ID = other.ID;
      }
      if (other.Title.Length != 0) {
        Title = other.Title;
      }
      if (other.BoardID.Length != 0) {
        BoardID = other.BoardID;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.ThumbImg.Length != 0) {
        ThumbImg = other.ThumbImg;
      }
      if (other.Remark.Length != 0) {
        Remark = other.Remark;
      }
      if (other.Total.Length != 0) {
        Total = other.Total;
      }
      // Adds the other message's page objects themselves, not copies, so a later change to one of
      // those pages shows up in both messages.
      pageList_.Add(other.pageList_);
    }

    /// <summary>
    /// Parses field by field as in ArticlePageMsg; the tags 10 to 74 map to the nine strings in
    /// field-number order.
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
            ID = input.ReadString();
            break;
          }
          case 34: {
            Title = input.ReadString();
            break;
          }
          case 42: {
            BoardID = input.ReadString();
            break;
          }
          case 50: {
            Description = input.ReadString();
            break;
          }
          case 58: {
            ThumbImg = input.ReadString();
            break;
          }
          case 66: {
            Remark = input.ReadString();
            break;
          }
          case 74: {
            Total = input.ReadString();
            break;
          }
          case 82: {
            // Each tag-82 occurrence parses one length-delimited page and appends it, so the pages
            // keep the order in which they appear in the input.
            pageList_.AddEntriesFrom(input, _repeated_pageList_codec);
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ArticleListMsg : pb::IMessage<ArticleListMsg> {
    /// <summary>
    /// Parses list-level data: error code and message, board ID, the paging strings Total, Page,
    /// PageSize and PageCount, and ArticleList, a list of ArticleInfoMsg each carrying its own
    /// pages.
    /// </summary>
    private static readonly pb::MessageParser<ArticleListMsg> _parser = new pb::MessageParser<ArticleListMsg>(() => new ArticleListMsg());
    /// <summary>
    /// Readonly and never null; the ArticleList property hands out this same list for in-place
    /// changes.
    /// </summary>
    private readonly pbc::RepeatedField<global::XMessage.ArticleInfoMsg> articleList_ = new pbc::RepeatedField<global::XMessage.ArticleInfoMsg>();

    public ArticleListMsg() {
    }

    public ArticleListMsg(ArticleListMsg other) : this() {
      errorCode_ = other.errorCode_;
      errorMessage_ = other.errorMessage_;
      boardID_ = other.boardID_;
      total_ = other.total_;
      page_ = other.page_;
      pageSize_ = other.pageSize_;
      // Cloning the list gives the copy its own list of articles, so changes to one message's list
      // do not reach the other; the remaining fields are immutable strings.
      articleList_ = other.articleList_.Clone();
      pageCount_ = other.pageCount_;
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public static pb::MessageParser<ArticleListMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 11 selects this type in the shared file descriptor's message list.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[11]; }
    }

    public ArticleListMsg Clone() {
      return new ArticleListMsg(this);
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

    /// <summary>Field number for the "BoardID" field.</summary>
    public const int BoardIDFieldNumber = 3;
    private string boardID_ = "";
    public string BoardID {
      get { return boardID_; }
      set {
        boardID_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Total" field.</summary>
    public const int TotalFieldNumber = 4;
    private string total_ = "";
    public string Total {
      get { return total_; }
      set {
        total_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Page" field.</summary>
    public const int PageFieldNumber = 5;
    /// <summary>
    /// Page, PageSize and PageCount are strings, so any arithmetic on them needs parsing by the
    /// caller; an empty value means unset and is neither written nor merged.
    /// </summary>
    private string page_ = "";
    public string Page {
      get { return page_; }
      set {
        page_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "PageSize" field.</summary>
    public const int PageSizeFieldNumber = 6;
    private string pageSize_ = "";
    public string PageSize {
      get { return pageSize_; }
      set {
        pageSize_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ArticleList" field.</summary>
    public const int ArticleListFieldNumber = 7;
    /// <summary>
    /// Codec for field 7: tag 58 is (7 &lt;&lt; 3) | 2, with each article encoded as a nested
    /// ArticleInfoMsg, whose own pages are nested again inside it.
    /// </summary>
    private static readonly pb::FieldCodec<global::XMessage.ArticleInfoMsg> _repeated_articleList_codec
        = pb::FieldCodec.ForMessage(58, global::XMessage.ArticleInfoMsg.Parser);
    public pbc::RepeatedField<global::XMessage.ArticleInfoMsg> ArticleList {
      get { return articleList_; }
    }

    /// <summary>Field number for the "PageCount" field.</summary>
    public const int PageCountFieldNumber = 8;
    private string pageCount_ = "";
    public string PageCount {
      get { return pageCount_; }
      set {
        pageCount_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ArticleListMsg);
    }

    public bool Equals(ArticleListMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (BoardID != other.BoardID) return false;
      if (Total != other.Total) return false;
      if (Page != other.Page) return false;
      if (PageSize != other.PageSize) return false;
      // Compares the articles in order with ArticleInfoMsg.Equals, which in turn compares each
      // article's page list, so equality reaches down through both levels.
      if(!articleList_.Equals(other.articleList_)) return false;
      if (PageCount != other.PageCount) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (ErrorCode.Length != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (BoardID.Length != 0) hash ^= BoardID.GetHashCode();
      if (Total.Length != 0) hash ^= Total.GetHashCode();
      if (Page.Length != 0) hash ^= Page.GetHashCode();
      if (PageSize.Length != 0) hash ^= PageSize.GetHashCode();
      // The list hash is always mixed in, even when empty; the string fields around it are skipped
      // when empty.
      hash ^= articleList_.GetHashCode();
      if (PageCount.Length != 0) hash ^= PageCount.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (ErrorCode.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrorMessage);
      }
      if (BoardID.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(BoardID);
      }
      if (Total.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Total);
      }
      if (Page.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Page);
      }
      if (PageSize.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(PageSize);
      }
      // The article list goes between PageSize (field 6) and PageCount (field 8) so the output
      // stays in ascending field-number order; the reader below accepts the fields in any order.
      articleList_.WriteTo(output, _repeated_articleList_codec);
      if (PageCount.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(PageCount);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (ErrorCode.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (BoardID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BoardID);
      }
      if (Total.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Total);
      }
      if (Page.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Page);
      }
      if (PageSize.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PageSize);
      }
      // Adds, for each article, one tag byte, its length varint and its full nested size, which
      // includes that article's pages.
      size += articleList_.CalculateSize(_repeated_articleList_codec);
      if (PageCount.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PageCount);
      }
      return size;
    }

    /// <summary>
    /// Scalar fields overwrite only when non-empty; the article list is appended, so calling this
    /// for each page of results gathers the articles into one list.
    /// </summary>
    public void MergeFrom(ArticleListMsg other) {
      if (other == null) {
        return;
      }
      if (other.ErrorCode.Length != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.BoardID.Length != 0) {
        BoardID = other.BoardID;
      }
      if (other.Total.Length != 0) {
        Total = other.Total;
      }
      if (other.Page.Length != 0) {
        Page = other.Page;
      }
      if (other.PageSize.Length != 0) {
        PageSize = other.PageSize;
      }
      // Appends the other message's article objects themselves, not copies, so they are shared
      // between the two lists afterwards.
      articleList_.Add(other.articleList_);
      if (other.PageCount.Length != 0) {
        PageCount = other.PageCount;
      }
    }

    /// <summary>
    /// Reads until the input ends; tag 58 is the only case that reads a nested message, and all the
    /// others read strings.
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
            BoardID = input.ReadString();
            break;
          }
          case 34: {
            Total = input.ReadString();
            break;
          }
          case 42: {
            Page = input.ReadString();
            break;
          }
          case 50: {
            PageSize = input.ReadString();
            break;
          }
          case 58: {
            // Each tag-58 occurrence adds one article parsed with ArticleInfoMsg.Parser, in the
            // order the articles appear in the input.
            articleList_.AddEntriesFrom(input, _repeated_articleList_codec);
            break;
          }
          case 66: {
            PageCount = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class AppVersionMsg : pb::IMessage<AppVersionMsg> {
    /// <summary>
    /// Parses a version reply: error code and message, version and link strings, the int fields
    /// Status and Renew, a Msg text and a Type string.
    /// </summary>
    private static readonly pb::MessageParser<AppVersionMsg> _parser = new pb::MessageParser<AppVersionMsg>(() => new AppVersionMsg());

    public AppVersionMsg() {
    }

    public AppVersionMsg(AppVersionMsg other) : this() {
      errorCode_ = other.errorCode_;
      errorMessage_ = other.errorMessage_;
      version_ = other.version_;
      url_ = other.url_;
      status_ = other.status_;
      msg_ = other.msg_;
      renew_ = other.renew_;
      type_ = other.type_;
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public static pb::MessageParser<AppVersionMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 12 selects this type in the shared file descriptor's message list.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[12]; }
    }

    public AppVersionMsg Clone() {
      return new AppVersionMsg(this);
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
    /// Int fields have no null check and default to 0, and 0 counts as unset, so a Status of 0 is
    /// never written and cannot be told apart from a missing one.
    /// </summary>
    private int status_;
    public int Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "Msg" field.</summary>
    public const int MsgFieldNumber = 6;
    private string msg_ = "";
    public string Msg {
      get { return msg_; }
      set {
        msg_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Renew" field.</summary>
    public const int RenewFieldNumber = 7;
    private int renew_;
    public int Renew {
      get { return renew_; }
      set {
        renew_ = value;
      }
    }

    /// <summary>Field number for the "Type" field.</summary>
    public const int TypeFieldNumber = 8;
    private string type_ = "";
    public string Type {
      get { return type_; }
      set {
        type_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as AppVersionMsg);
    }

    public bool Equals(AppVersionMsg other) {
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
      if (Msg != other.Msg) return false;
      if (Renew != other.Renew) return false;
      if (Type != other.Type) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (ErrorCode.Length != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (Version.Length != 0) hash ^= Version.GetHashCode();
      if (Url.Length != 0) hash ^= Url.GetHashCode();
      // Zero ints are skipped in the hash just as empty strings are, which keeps the hash in step
      // with what WriteTo emits.
      if (Status != 0) hash ^= Status.GetHashCode();
      if (Msg.Length != 0) hash ^= Msg.GetHashCode();
      if (Renew != 0) hash ^= Renew.GetHashCode();
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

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
      if (Status != 0) {
        // Tag 40 is (5 << 3) | 0, field 5 with varint wire type; WriteInt32 writes a varint, and a
        // negative value is sign-extended to ten bytes.
        output.WriteRawTag(40);
        output.WriteInt32(Status);
      }
      if (Msg.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Msg);
      }
      if (Renew != 0) {
        // Tag 56 is (7 << 3) | 0, field 7 as a varint.
        output.WriteRawTag(56);
        output.WriteInt32(Renew);
      }
      if (Type.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Type);
      }
    }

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
        // One tag byte plus the varint size: Status 1 costs 1 + 1 = 2 bytes, 300 costs 1 + 2 = 3,
        // and -1 costs 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
      }
      if (Msg.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Msg);
      }
      if (Renew != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Renew);
      }
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      return size;
    }

    /// <summary>
    /// Ints copy over only when non-zero and strings only when non-empty, so a merge cannot set
    /// Status or Renew back to 0.
    /// </summary>
    public void MergeFrom(AppVersionMsg other) {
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
      if (other.Msg.Length != 0) {
        Msg = other.Msg;
      }
      if (other.Renew != 0) {
        Renew = other.Renew;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
    }

    /// <summary>
    /// The string fields use tags 10 to 34 and 50 and 66, while the ints use the varint tags 40 and
    /// 56; a field arriving with the other wire type falls to the default and is skipped.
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
          case 40: {
            Status = input.ReadInt32();
            break;
          }
          case 50: {
            Msg = input.ReadString();
            break;
          }
          case 56: {
            Renew = input.ReadInt32();
            break;
          }
          case 66: {
            Type = input.ReadString();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ShareMsg : pb::IMessage<ShareMsg> {
    /// <summary>
    /// Parses a Token string with three int fields, OptionsType, Options and ModelID, numbered 1 to
    /// 4.
    /// </summary>
    private static readonly pb::MessageParser<ShareMsg> _parser = new pb::MessageParser<ShareMsg>(() => new ShareMsg());
    public static pb::MessageParser<ShareMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 13 selects this type in the shared file descriptor's message list.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[13]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ShareMsg() {
    }

    /// <summary>
    /// All four fields are immutable values or strings, so a field-by-field copy is a complete,
    /// independent copy.
    /// </summary>
    public ShareMsg(ShareMsg other) : this() {
      token_ = other.token_;
      optionsType_ = other.optionsType_;
      options_ = other.options_;
      modelID_ = other.modelID_;
    }

    public ShareMsg Clone() {
      return new ShareMsg(this);
    }

    /// <summary>Field number for the "Token" field.</summary>
    public const int TokenFieldNumber = 1;
    private string token_ = "";
    public string Token {
      get { return token_; }
      set {
        token_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "OptionsType" field.</summary>
    public const int OptionsTypeFieldNumber = 2;
    /// <summary>
    /// Defaults to 0, which counts as unset and is skipped by WriteTo, CalculateSize, GetHashCode
    /// and MergeFrom.
    /// </summary>
    private int optionsType_;
    public int OptionsType {
      get { return optionsType_; }
      set {
        optionsType_ = value;
      }
    }

    /// <summary>Field number for the "Options" field.</summary>
    public const int OptionsFieldNumber = 3;
    private int options_;
    public int Options {
      get { return options_; }
      set {
        options_ = value;
      }
    }

    /// <summary>Field number for the "ModelID" field.</summary>
    public const int ModelIDFieldNumber = 4;
    private int modelID_;
    public int ModelID {
      get { return modelID_; }
      set {
        modelID_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ShareMsg);
    }

    public bool Equals(ShareMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The Token is compared ordinally and the three ints by value; all four must match.
      if (Token != other.Token) return false;
      if (OptionsType != other.OptionsType) return false;
      if (Options != other.Options) return false;
      if (ModelID != other.ModelID) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Token.Length != 0) hash ^= Token.GetHashCode();
      if (OptionsType != 0) hash ^= OptionsType.GetHashCode();
      if (Options != 0) hash ^= Options.GetHashCode();
      if (ModelID != 0) hash ^= ModelID.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb.JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (Token.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Token);
      }
      if (OptionsType != 0) {
        // Tags 16, 24 and 32 are fields 2, 3 and 4 shifted left by three with varint wire type 0.
        output.WriteRawTag(16);
        output.WriteInt32(OptionsType);
      }
      if (Options != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Options);
      }
      if (ModelID != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(ModelID);
      }
    }

    /// <summary>
    /// The Token costs tag + length + UTF-8 bytes; each non-zero int costs one tag byte plus one to
    /// five bytes for a non-negative value, and ten for a negative one.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (Token.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
      }
      if (OptionsType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OptionsType);
      }
      if (Options != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Options);
      }
      if (ModelID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ModelID);
      }
      return size;
    }

    /// <summary>
    /// Only a non-empty Token and non-zero ints are copied, so a value of 0 in the other message
    /// leaves the current value in place.
    /// </summary>
    public void MergeFrom(ShareMsg other) {
      if (other == null) {
        return;
      }
      if (other.Token.Length != 0) {
        Token = other.Token;
      }
      if (other.OptionsType != 0) {
        OptionsType = other.OptionsType;
      }
      if (other.Options != 0) {
        Options = other.Options;
      }
      if (other.ModelID != 0) {
        ModelID = other.ModelID;
      }
    }

    /// <summary>
    /// A field 2 sent length-delimited would have tag 18, which matches no case here and is skipped
    /// rather than read as an int.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            Token = input.ReadString();
            break;
          }
          case 16: {
            OptionsType = input.ReadInt32();
            break;
          }
          case 24: {
            Options = input.ReadInt32();
            break;
          }
          case 32: {
            ModelID = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class IsShareMsg : pb::IMessage<IsShareMsg> {
    /// <summary>
    /// Carries the same four fields as ShareMsg, with the same numbers, plus an int Status as field
    /// 5; because the tags match, ShareMsg bytes parse into this type with Status left at 0, and
    /// this type's bytes parsed as ShareMsg drop field 5 as unknown.
    /// </summary>
    private static readonly pb::MessageParser<IsShareMsg> _parser = new pb::MessageParser<IsShareMsg>(() => new IsShareMsg());
    public static pb::MessageParser<IsShareMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 14 selects this type in the shared file descriptor's message list.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[14]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public IsShareMsg() {
    }

    public IsShareMsg(IsShareMsg other) : this() {
      token_ = other.token_;
      optionsType_ = other.optionsType_;
      options_ = other.options_;
      modelID_ = other.modelID_;
      status_ = other.status_;
    }

    public IsShareMsg Clone() {
      return new IsShareMsg(this);
    }

    /// <summary>Field number for the "Token" field.</summary>
    public const int TokenFieldNumber = 1;
    private string token_ = "";
    public string Token {
      get { return token_; }
      set {
        token_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "OptionsType" field.</summary>
    public const int OptionsTypeFieldNumber = 2;
    private int optionsType_;
    public int OptionsType {
      get { return optionsType_; }
      set {
        optionsType_ = value;
      }
    }

    /// <summary>Field number for the "Options" field.</summary>
    public const int OptionsFieldNumber = 3;
    private int options_;
    public int Options {
      get { return options_; }
      set {
        options_ = value;
      }
    }

    /// <summary>Field number for the "ModelID" field.</summary>
    public const int ModelIDFieldNumber = 4;
    private int modelID_;
    public int ModelID {
      get { return modelID_; }
      set {
        modelID_ = value;
      }
    }

    /// <summary>Field number for the "Status" field.</summary>
    public const int StatusFieldNumber = 5;
    /// <summary>
    /// Status defaults to 0, which is treated as unset in every method of this class.
    /// </summary>
    private int status_;
    public int Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as IsShareMsg);
    }

    public bool Equals(IsShareMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Token != other.Token) return false;
      if (OptionsType != other.OptionsType) return false;
      if (Options != other.Options) return false;
      if (ModelID != other.ModelID) return false;
      // Status takes part in equality, so two messages that differ only in Status are unequal.
      if (Status != other.Status) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Token.Length != 0) hash ^= Token.GetHashCode();
      if (OptionsType != 0) hash ^= OptionsType.GetHashCode();
      if (Options != 0) hash ^= Options.GetHashCode();
      if (ModelID != 0) hash ^= ModelID.GetHashCode();
      if (Status != 0) hash ^= Status.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb.JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (Token.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Token);
      }
      if (OptionsType != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(OptionsType);
      }
      if (Options != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Options);
      }
      if (ModelID != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(ModelID);
      }
      if (Status != 0) {
        // Tag 40 is (5 << 3) | 0, field 5 as a varint, written last in field order.
        output.WriteRawTag(40);
        output.WriteInt32(Status);
      }
    }

    /// <summary>
    /// Same sizing as ShareMsg plus Status: for example Token "ab" and Status 1 give (1 + 1 + 2) +
    /// (1 + 1) = 6 bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (Token.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
      }
      if (OptionsType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OptionsType);
      }
      if (Options != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Options);
      }
      if (ModelID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ModelID);
      }
      if (Status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
      }
      return size;
    }

    /// <summary>
    /// Non-zero and non-empty values overwrite, and all others keep the current value.
    /// </summary>
    public void MergeFrom(IsShareMsg other) {
      if (other == null) {
        return;
      }
      if (other.Token.Length != 0) {
        Token = other.Token;
      }
      if (other.OptionsType != 0) {
        OptionsType = other.OptionsType;
      }
      if (other.Options != 0) {
        Options = other.Options;
      }
      if (other.ModelID != 0) {
        ModelID = other.ModelID;
      }
      if (other.Status != 0) {
        Status = other.Status;
      }
    }

    /// <summary>
    /// Each tag from 8 upward is field number times 8 plus the wire type; the five cases here cover
    /// fields 1 to 5.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            Token = input.ReadString();
            break;
          }
          case 16: {
            OptionsType = input.ReadInt32();
            break;
          }
          case 24: {
            Options = input.ReadInt32();
            break;
          }
          case 32: {
            ModelID = input.ReadInt32();
            break;
          }
          case 40: {
            Status = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class TransferMsg : pb::IMessage<TransferMsg> {
    /// <summary>
    /// Parses a Token, a ModelId and a Unique string, then the ints Options and CountOptions, as
    /// fields 1 to 5.
    /// </summary>
    private static readonly pb::MessageParser<TransferMsg> _parser = new pb::MessageParser<TransferMsg>(() => new TransferMsg());
    public static pb::MessageParser<TransferMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 15 selects this type in the shared file descriptor's message list.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[15]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public TransferMsg() {
    }

    public TransferMsg(TransferMsg other) : this() {
      token_ = other.token_;
      modelId_ = other.modelId_;
      unique_ = other.unique_;
      options_ = other.options_;
      countOptions_ = other.countOptions_;
    }

    public TransferMsg Clone() {
      return new TransferMsg(this);
    }

    /// <summary>Field number for the "Token" field.</summary>
    public const int TokenFieldNumber = 1;
    private string token_ = "";
    public string Token {
      get { return token_; }
      set {
        token_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ModelId" field.</summary>
    public const int ModelIdFieldNumber = 2;
    /// <summary>
    /// Here ModelId is a string at field 2 (tag 18), whereas ShareMsg has ModelID as an int at
    /// field 4, so the two encodings are not interchangeable.
    /// </summary>
    private string modelId_ = "";
    public string ModelId {
      get { return modelId_; }
      set {
        modelId_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Unique" field.</summary>
    public const int UniqueFieldNumber = 3;
    private string unique_ = "";
    public string Unique {
      get { return unique_; }
      set {
        unique_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Options" field.</summary>
    public const int OptionsFieldNumber = 4;
    /// <summary>
    /// Options is field 4 here, not field 3 as in ShareMsg; each class maps its own numbers to
    /// tags.
    /// </summary>
    private int options_;
    public int Options {
      get { return options_; }
      set {
        options_ = value;
      }
    }

    /// <summary>Field number for the "CountOptions" field.</summary>
    public const int CountOptionsFieldNumber = 5;
    private int countOptions_;
    public int CountOptions {
      get { return countOptions_; }
      set {
        countOptions_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as TransferMsg);
    }

    public bool Equals(TransferMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Token != other.Token) return false;
      if (ModelId != other.ModelId) return false;
      if (Unique != other.Unique) return false;
      if (Options != other.Options) return false;
      if (CountOptions != other.CountOptions) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Token.Length != 0) hash ^= Token.GetHashCode();
      if (ModelId.Length != 0) hash ^= ModelId.GetHashCode();
      if (Unique.Length != 0) hash ^= Unique.GetHashCode();
      if (Options != 0) hash ^= Options.GetHashCode();
      if (CountOptions != 0) hash ^= CountOptions.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb.JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (Token.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Token);
      }
      if (ModelId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ModelId);
      }
      if (Unique.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Unique);
      }
      if (Options != 0) {
        // Tags 32 and 40 are fields 4 and 5 with varint wire type.
        output.WriteRawTag(32);
        output.WriteInt32(Options);
      }
      if (CountOptions != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(CountOptions);
      }
    }

    /// <summary>
    /// Three strings at tag + length + bytes each, and two ints at tag + varint; for example Unique
    /// "u1" alone gives 1 + 1 + 2 = 4 bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (Token.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
      }
      if (ModelId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ModelId);
      }
      if (Unique.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Unique);
      }
      if (Options != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Options);
      }
      if (CountOptions != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CountOptions);
      }
      return size;
    }

    /// <summary>
    /// Empty strings and zero ints in the other message leave this message's values unchanged.
    /// </summary>
    public void MergeFrom(TransferMsg other) {
      if (other == null) {
        return;
      }
      if (other.Token.Length != 0) {
        Token = other.Token;
      }
      if (other.ModelId.Length != 0) {
        ModelId = other.ModelId;
      }
      if (other.Unique.Length != 0) {
        Unique = other.Unique;
      }
      if (other.Options != 0) {
        Options = other.Options;
      }
      if (other.CountOptions != 0) {
        CountOptions = other.CountOptions;
      }
    }

    /// <summary>
    /// String fields 1 to 3 use tags 10, 18 and 26, while the int fields 4 and 5 use 32 and 40;
    /// anything else is skipped.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            Token = input.ReadString();
            break;
          }
          case 18: {
            ModelId = input.ReadString();
            break;
          }
          case 26: {
            Unique = input.ReadString();
            break;
          }
          case 32: {
            Options = input.ReadInt32();
            break;
          }
          case 40: {
            CountOptions = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class AppStoreMsg : pb::IMessage<AppStoreMsg> {
    /// <summary>
    /// Parses a Version string (field 1) and an int Status (field 2), the smallest of these
    /// messages apart from ServiceMsg.
    /// </summary>
    private static readonly pb::MessageParser<AppStoreMsg> _parser = new pb::MessageParser<AppStoreMsg>(() => new AppStoreMsg());
    public static pb::MessageParser<AppStoreMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 16 selects this type in the shared file descriptor's message list.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[16]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public AppStoreMsg() {
    }

    public AppStoreMsg(AppStoreMsg other) : this() {
      version_ = other.version_;
      status_ = other.status_;
    }

    public AppStoreMsg Clone() {
      return new AppStoreMsg(this);
    }

    /// <summary>Field number for the "Version" field.</summary>
    public const int VersionFieldNumber = 1;
    private string version_ = "";
    public string Version {
      get { return version_; }
      set {
        version_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Status" field.</summary>
    public const int StatusFieldNumber = 2;
    private int status_;
    public int Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as AppStoreMsg);
    }

    public bool Equals(AppStoreMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Version != other.Version) return false;
      if (Status != other.Status) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Version.Length != 0) hash ^= Version.GetHashCode();
      // With both fields unset the hash is 1, the same starting value every class here uses.
      if (Status != 0) hash ^= Status.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb.JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (Version.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Version);
      }
      if (Status != 0) {
        // Tag 16 is (2 << 3) | 0, field 2 as a varint.
        output.WriteRawTag(16);
        output.WriteInt32(Status);
      }
    }

    public int CalculateSize() {
      int size = 0;
      // For example Version "1.0" and Status 2 give (1 + 1 + 3) + (1 + 1) = 7 bytes.
      if (Version.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Version);
      }
      if (Status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
      }
      return size;
    }

    /// <summary>
    /// Only a non-empty Version or a non-zero Status overwrites the current value.
    /// </summary>
    public void MergeFrom(AppStoreMsg other) {
      if (other == null) {
        return;
      }
      if (other.Version.Length != 0) {
        Version = other.Version;
      }
      if (other.Status != 0) {
        Status = other.Status;
      }
    }

    /// <summary>
    /// Reads until the input ends; tags other than 10 and 16 are skipped.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            Version = input.ReadString();
            break;
          }
          case 16: {
            Status = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ServiceMsg : pb::IMessage<ServiceMsg> {
    /// <summary>
    /// Parses an int Type at field 1 and a Msg string at field 2; unlike the other classes, its
    /// first field is an int.
    /// </summary>
    private static readonly pb::MessageParser<ServiceMsg> _parser = new pb::MessageParser<ServiceMsg>(() => new ServiceMsg());
    public static pb::MessageParser<ServiceMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 17 selects this type in the shared file descriptor's message list.
      get { return global::XMessage.XMessageReflection.Descriptor.MessageTypes[17]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ServiceMsg() {
    }

    public ServiceMsg(ServiceMsg other) : this() {
      type_ = other.type_;
      msg_ = other.msg_;
    }

    public ServiceMsg Clone() {
      return new ServiceMsg(this);
    }

    /// <summary>Field number for the "Type" field.</summary>
    public const int TypeFieldNumber = 1;
    /// <summary>
    /// Type defaults to 0, and 0 is treated as unset, so a Type of 0 is never sent.
    /// </summary>
    private int type_;
    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>Field number for the "Msg" field.</summary>
    public const int MsgFieldNumber = 2;
    private string msg_ = "";
    public string Msg {
      get { return msg_; }
      set {
        msg_ = pb::Preconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ServiceMsg);
    }

    public bool Equals(ServiceMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Type != other.Type) return false;
      if (Msg != other.Msg) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Type != 0) hash ^= Type.GetHashCode();
      if (Msg.Length != 0) hash ^= Msg.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb.JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (Type != 0) {
        // Tag 8 is (1 << 3) | 0, field 1 as a varint, written before the string to keep ascending
        // field order.
        output.WriteRawTag(8);
        output.WriteInt32(Type);
      }
      if (Msg.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Msg);
      }
    }

    public int CalculateSize() {
      int size = 0;
      // For example Type 5 and Msg "ok" give (1 + 1) + (1 + 1 + 2) = 6 bytes.
      if (Type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
      }
      if (Msg.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Msg);
      }
      return size;
    }

    /// <summary>
    /// A zero Type or an empty Msg in the other message leaves the current value in place.
    /// </summary>
    public void MergeFrom(ServiceMsg other) {
      if (other == null) {
        return;
      }
      if (other.Type != 0) {
        Type = other.Type;
      }
      if (other.Msg.Length != 0) {
        Msg = other.Msg;
      }
    }

    /// <summary>
    /// Reads until the input ends; a repeated Type or Msg replaces the earlier value, and unmatched
    /// tags are skipped.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          // Only varint-encoded field 1 lands here; field 1 sent with another wire type has a
          // different tag and falls to the default.
          case 8: {
            Type = input.ReadInt32();
            break;
          }
          case 18: {
            Msg = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
