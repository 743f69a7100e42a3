/*
 * Checks the generated protobuf classes in XMessage against their descriptors. For each listed
 * type, Fill sets every field to a seed-derived value and recurses into sub-messages. Wire writes
 * the bytes those same values should encode to, using only the descriptor. Serializing, parsing,
 * equality, hashing and Clone are then each compared against this second source.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Xunit;
using XMessage;
using WireType = Google.Protobuf.WireFormat.WireType;

namespace Tests {
  public class XMessageTests {
    /// <summary>
    /// The order must match the descriptor's message list, which DescriptorListsAllMessagesInOrder
    /// checks.
    /// </summary>
    static readonly string[] Names = {
      "ErrorMsg", "LoginMsg", "ResetPwdMsg", "UserPointsMsg", "UserHeadimgMsg", "UserInfoMsg",
      "UserBindMsg", "VersionMsg", "SerialnoMsg", "ArticlePageMsg", "ArticleInfoMsg", "ArticleListMsg",
      "AppVersionMsg", "ShareMsg", "IsShareMsg", "TransferMsg", "AppStoreMsg", "ServiceMsg" };

    public static IEnumerable<object[]> All => Names.Select(n => new object[] { n });

    static MessageDescriptor Desc(string name) =>
      (MessageDescriptor)typeof(XMessageReflection).Assembly.GetType("XMessage." + name).GetProperty("Descriptor").GetValue(null);

    // Non-default value k of field f; for message fields, the seed of the sub-message.
    static object Value(FieldDescriptor f, int seed, int k) => f.FieldType switch {
      FieldType.String => $"{f.Name}{seed}.{k}",
      FieldType.Int32 => (k == 2 ? -1 : 1) * (seed * 1000 + f.FieldNumber * 10 + k),
      _ => seed * 10 + k };

    /// <summary>
    /// Repeated fields get k = 1 and 2, single fields get k = 0. For int32 field 16 with seed 1
    /// that gives 1*1000 + 16*10 + 1 = 1161 and -(1000 + 160 + 2) = -1162. Other types give seed*10
    /// + k, for example sub-message seeds 11 and 12.
    /// </summary>
    static IEnumerable<object> Values(FieldDescriptor f, int seed) =>
      f.IsRepeated ? new[] { Value(f, seed, 1), Value(f, seed, 2) } : new[] { Value(f, seed, 0) };

    static IMessage Fill(MessageDescriptor d, int seed) {
      var m = (IMessage)System.Activator.CreateInstance(d.ClrType);
      foreach (var f in d.Fields.InDeclarationOrder()) {
        // For message fields, the number from Value becomes the seed of a nested Fill, so nested
        // strings read like Headimg11.0.
        var vals = Values(f, seed).Select(v => f.FieldType == FieldType.Message ? Fill(f.MessageType, (int)v) : v);
        // Repeated values are added to the list the accessor returns instead of being set.
        if (f.IsRepeated) foreach (var v in vals) ((IList)f.Accessor.GetValue(m)).Add(v);
        else f.Accessor.SetValue(m, vals.Single());
      }
      return m;
    }

    // The wire form of Fill(d, seed), written from the descriptor only (packed repeated int32).
    static byte[] Wire(MessageDescriptor d, int seed) {
      var ms = new MemoryStream();
      var o = new CodedOutputStream(ms);
      // Fields are written in field-number order, which is the order the comparison with
      // ToByteArray expects.
      foreach (var f in d.Fields.InFieldNumberOrder()) {
        var vals = Values(f, seed).ToList();
        if (f.IsRepeated && f.FieldType == FieldType.Int32) {
          o.WriteTag(f.FieldNumber, WireType.LengthDelimited);
          // The packed length is the sum of the element sizes; a negative int32 such as -1162
          // takes 10 bytes as a varint.
          o.WriteLength(vals.Sum(v => CodedOutputStream.ComputeInt32Size((int)v)));
          foreach (int v in vals) o.WriteInt32(v);
          continue;
        }
        foreach (var v in vals) {
          if (f.FieldType == FieldType.Int32) {
            o.WriteTag(f.FieldNumber, WireType.Varint);
            o.WriteInt32((int)v);
          } else if (f.FieldType == FieldType.String) {
            o.WriteTag(f.FieldNumber, WireType.LengthDelimited);
            o.WriteString((string)v);
          } else {
            o.WriteTag(f.FieldNumber, WireType.LengthDelimited);
            // A sub-message is written as its own Wire bytes for seed v, with a length prefix.
            o.WriteBytes(ByteString.CopyFrom(Wire(f.MessageType, (int)v)));
          }
        }
      }
      // Without Flush, bytes still buffered in the stream would be missing from the array.
      o.Flush();
      return ms.ToArray();
    }

    static void AssertSameFields(IMessage expected, IMessage actual) {
      Assert.Equal(expected, actual);
      foreach (var f in expected.Descriptor.Fields.InDeclarationOrder())
        Assert.Equal(f.Accessor.GetValue(expected), f.Accessor.GetValue(actual));
    }

    [Theory, MemberData(nameof(All))]
    public void EveryMessageRoundTripsWithAllFieldsSet(string name) {
      var d = Desc(name);
      var msg = Fill(d, 1);
      var bytes = msg.ToByteArray();
      Assert.Equal(Wire(d, 1), bytes);
      var parsed = d.Parser.ParseFrom(bytes);
      AssertSameFields(msg, parsed);
      Assert.Equal(msg.GetHashCode(), parsed.GetHashCode());
      Assert.NotEqual(msg, Fill(d, 2));
      // Clone is found by reflection because the concrete type is known only at run time.
      AssertSameFields(msg, (IMessage)d.ClrType.GetMethod("Clone").Invoke(msg, null));
    }

    [Theory, InlineData("UserInfoMsg"), InlineData("ArticleInfoMsg"), InlineData("ArticleListMsg")]
    public void HandWrittenBytesParseIntoFields(string name) {
      var d = Desc(name);
      AssertSameFields(Fill(d, 1), d.Parser.ParseFrom(Wire(d, 1)));
    }

    [Fact]
    public void RepeatedFieldsReadFromHandWrittenBytes() {
      var u = UserInfoMsg.Parser.ParseFrom(Wire(UserInfoMsg.Descriptor, 1));
      // These follow the Value scheme: 1161 and -1162 are ModelID's two values. 11020 is 11*1000 +
      // 2*10 from field 2 of the sub-message seeded 11.
      Assert.Equal(new[] { 1161, -1162 }, u.ModelID);
      Assert.Equal(new[] { 11020, 12020 }, u.UserPoints.Select(p => p.Points));
      Assert.Equal(new[] { "Headimg11.0", "Headimg12.0" }, u.UserHeadimg.Select(h => h.Headimg));
      Assert.Equal(1180, u.NowModelID);
      Assert.Equal(new[] { "ID11.0", "ID12.0" }, ArticleInfoMsg.Parser.ParseFrom(Wire(ArticleInfoMsg.Descriptor, 1)).PageList.Select(p => p.ID));
      Assert.Equal("Words122.0", ArticleListMsg.Parser.ParseFrom(Wire(ArticleListMsg.Descriptor, 1)).ArticleList[1].PageList[1].Words);

      var ms = new MemoryStream();
      var o = new CodedOutputStream(ms);
      // The same repeated field written unpacked, one varint tag per value with 300 needing two
      // bytes, must still parse.
      foreach (var v in new[] { 5, 300 }) {
        o.WriteTag(UserInfoMsg.Descriptor.FindFieldByName("ModelID").FieldNumber, WireType.Varint);
        o.WriteInt32(v);
      }
      o.Flush();
      Assert.Equal(new[] { 5, 300 }, UserInfoMsg.Parser.ParseFrom(ms.ToArray()).ModelID);
    }

    [Fact]
    public void DescriptorListsAllMessagesInOrder() {
      Assert.Equal(Names, XMessageReflection.Descriptor.MessageTypes.Select(m => m.Name));
      foreach (var d in XMessageReflection.Descriptor.MessageTypes) {
        var t = typeof(XMessageReflection).Assembly.GetType("XMessage." + d.Name);
        // Each type's static Descriptor and Parser must be the very instances the file descriptor
        // holds.
        Assert.Same(d, t.GetProperty("Descriptor").GetValue(null));
        Assert.Equal(t, d.ClrType);
        Assert.Same(t.GetProperty("Parser").GetValue(null), d.Parser);
      }
    }
  }
}
