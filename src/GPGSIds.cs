// Game IDs
public static class GPGSIds
{
	/// <summary>
	/// Each value is the identifier Google Play Games services assigned to one achievement and must
	/// match it exactly; the trailing comment gives its title. These are const, so each value is
	/// copied into every call site when compiled.
	/// </summary>
	public const string achievement_campaign_ii = "CgkIp-6o37kXEAIQMA"; // Première bataille
	public const string achievement_pigs_i = "CgkIp-6o37kXEAIQOg"; // Cochon I
	public const string achievement_multiplayer_i = "CgkIp-6o37kXEAIQCg"; // Champion du VR
	public const string achievement_fight_operation_iii = "CgkIp-6o37kXEAIQCQ"; // Guerrier émérite
	public const string achievement_collect_cards_ii = "CgkIp-6o37kXEAIQNQ"; // Collectionneur II
	/// <summary>
	/// Some series number their tiers with digits (defense_1, hero_1) while others use roman
	/// numerals (pigs_i, campaign_ii), so a name must be written exactly as declared.
	/// </summary>
	public const string achievement_defense_1 = "CgkIp-6o37kXEAIQQg"; // Activité défense I
	public const string achievement_defense_2 = "CgkIp-6o37kXEAIQQw"; // Activité défense II
	public const string achievement_fight_operation_i = "CgkIp-6o37kXEAIQBw"; // Plus fort que...
	public const string achievement_defense_4 = "CgkIp-6o37kXEAIQRQ"; // Activité défense IV
	public const string achievement_defense_5 = "CgkIp-6o37kXEAIQRg"; // Activité défense V
	public const string achievement_defense_6 = "CgkIp-6o37kXEAIQRw"; // Activité défense VI
	public const string achievement_league_5 = "CgkIp-6o37kXEAIQGQ"; // Gardien de la ligue
	public const string achievement_campaign_i = "CgkIp-6o37kXEAIQLw"; // Premiers coup d'épées
	public const string achievement_defense_3 = "CgkIp-6o37kXEAIQRA"; // Activité défense III
	public const string achievement_quest_i = "CgkIp-6o37kXEAIQDQ"; // Aventurier I
	public const string achievement_buildings_iii = "CgkIp-6o37kXEAIQOQ"; // Village moyen
	public const string achievement_pigs_ii = "CgkIp-6o37kXEAIQOw"; // Cochon II
	public const string achievement_quest_ii = "CgkIp-6o37kXEAIQDg"; // Aventurier II 
	public const string achievement_structure_2 = "CgkIp-6o37kXEAIQPg"; // Structure II
	public const string achievement_structure_3 = "CgkIp-6o37kXEAIQPw"; // Structure III
	public const string achievement_structure_4 = "CgkIp-6o37kXEAIQQA"; // Structure IV
	public const string achievement_structure_5 = "CgkIp-6o37kXEAIQQQ"; // Structure V
    public const string achievement_crate_ii = "CgkIp-6o37kXEAIQEQ"; // Chasseur de coffre II 
    public const string achievement_multiplayer_ii = "CgkIp-6o37kXEAIQCw"; // Champion du VR II
    public const string achievement_league_2 = "CgkIp-6o37kXEAIQFg"; // Maître de la ligue
    public const string achievement_league_3 = "CgkIp-6o37kXEAIQFw"; // Roi de la ligue
    public const string achievement_league_4 = "CgkIp-6o37kXEAIQGA"; // Grand maître de la ligue
    public const string achievement_multiplayer_iii = "CgkIp-6o37kXEAIQDA"; // Champion du VR III
    public const string achievement_league_6 = "CgkIp-6o37kXEAIQGg"; // Seigneur de la ligue
    public const string achievement_crate_iii = "CgkIp-6o37kXEAIQEg"; // Chasseur de coffre III
    public const string achievement_quest_iii = "CgkIp-6o37kXEAIQDw"; // Aventurier III
    public const string achievement_pigs_iii = "CgkIp-6o37kXEAIQPA"; // Cochon III
    /// <summary>
    /// Declaration order carries no meaning: structure_1 follows structure_5 and campaign_ii comes
    /// before campaign_i, so always refer to a constant by name.
    /// </summary>
    public const string achievement_structure_1 = "CgkIp-6o37kXEAIQPQ"; // Structure I
    public const string achievement_fight_operation_ii = "CgkIp-6o37kXEAIQCA"; // Au charbon !
    public const string achievement_profil_ii = "CgkIp-6o37kXEAIQIA"; // Mentor
    public const string achievement_collect_cards_iii = "CgkIp-6o37kXEAIQNg"; // Collectionneur III
    public const string achievement_buildings_i = "CgkIp-6o37kXEAIQNw"; // Premier pas de construction
    public const string achievement_profil_iii = "CgkIp-6o37kXEAIQIQ"; // Père fondateur
    public const string achievement_profil_i = "CgkIp-6o37kXEAIQHw"; // Apporteur du feu 
    public const string achievement_campaign_iii = "CgkIp-6o37kXEAIQMQ"; // Seigneur de guerre
    public const string achievement_profil_iv = "CgkIp-6o37kXEAIQIg"; // Donateur
    public const string achievement_collect_cards_i = "CgkIp-6o37kXEAIQNA"; // Collectionneur I
    public const string achievement_buildings_ii = "CgkIp-6o37kXEAIQOA"; // Petit hameau
    public const string achievement_crate_i = "CgkIp-6o37kXEAIQEA"; // Chasseur de coffre I
    /// <summary>
    /// A new tier needs its own identifier from Play Games services, because a copied or edited
    /// string would point at the wrong achievement or none.
    /// </summary>
    public const string achievement_hero_1 = "CgkIp-6o37kXEAIQGw"; // Vilageois de niveau I
    public const string achievement_hero_2 = "CgkIp-6o37kXEAIQHA"; // Vilageois de niveau II
    public const string achievement_hero_3 = "CgkIp-6o37kXEAIQMg"; // Vilageois de niveau III
    public const string achievement_hero_4 = "CgkIp-6o37kXEAIQMw"; // Vilageois de niveau IV
}
