namespace Priravel
{
    /// <summary>
    /// Packet numbers: a request and its answer share one. Server error codes are the packet
    /// number followed by two digits (10302: 103, token invalid).
    /// </summary>
    public enum PacketType
    {
        LoginMsg = 101,
        ResetPwdMsg = 102,
        SearchUserInfoMsg = 103,
        ChangeUserInfoMsg = 104,
        RegisteredMsg = 107,
        SerialnoMsg = 201,
        ArticleListMsg = 401,
        VersionMsg = 501,
        AppVersionMsg = 502,
        AppStoreMsg = 503,
        ARVersionMsg = 504,
        ShareMsg = 601,
        IsShareMsg = 602,
        TransferMsg = 701,
        ServiceMsg = 801,
        ErrorMsg = 999,
    }
}
