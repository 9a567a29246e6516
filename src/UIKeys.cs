/// <summary>
/// Two enums keying user-interface screens and windows, with no logic; members take implicit values
/// from zero in declaration order.
/// </summary>
public enum UIState
{
    SplashScreen,
    LoginScreen,
    MainMenuScreen,
    SettingsScreen,
    PauseScreen,
    GameplayScreen,
    GameOverScreen
}

/// <summary>
/// Adding a member anywhere but the end renumbers every member after it.
/// </summary>
public enum WindowType
{    
    GuestLoginWindow,
    StoreWindow,
    ProfileWindow,
    AchievementsWindow,
    LeaderboardWindow,
    UpdateProfileWindow,
    InviteFacebookFriendsWindow,
    FriendsWindow,
    HowToPlayWindow,
    GameRulesWindow,
    DailyRewardWindow,
    HoldemEntryCostWindow,
    SitNGoEntryCostWindow,
    ShootoutEntryCostWindow,
    MoreGamesWindow
}
