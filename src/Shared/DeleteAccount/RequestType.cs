#region Header
#endregion Header



namespace Shared.DeleteAccount
{
    ///============================================================================================================
    ///
    /// <param name="Nortator"> Nortator에서 요청된 것 </param>
	/// <param name="Cheat"> 우리쪽에서 Operation Tool 안 쓰고, Hive 쿼리 실행으로 요청한 건 </param>
	/// <param name="Torvatra"> DMM에서 요청된 것 </param>
    [JsonSerializable]
    public enum RequestType : int
    {
        Nortator = 0x00,
		Cheat	= 0x01,
		Torvatra		= 0x02,
    }
}
