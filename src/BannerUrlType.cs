/// <summary>
/// What a banner leads to. LoginScene sets it from the banner's slot or its "xxxscene://" scheme,
/// and BaseMenuTemplateComponent.MoveSceneByBannerType moves there; All asks for every banner.
/// </summary>
public enum BannerUrlType
{
    All,
    Print,
    LimitPrint,
    Battle,
    WorldBattle,
    Coupon,
    Community,
    Announce,
    Help,
    Account,
    Custom,
}
