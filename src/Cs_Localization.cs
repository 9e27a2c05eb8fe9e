/*
 * Holds the game's interface and store strings, most entries pairing a Korean text and an English
 * text split by '@', and returns one for the player's region. Each public GetText overload
 * forwards to _GetText, which refills the whole table on every call, splicing its number and
 * string arguments into the entries that show them, and then splits the requested entry.
 * GetCharacterName reads the character-name entries filled earlier in that same pass, so the order
 * of assignments matters. One instance is kept alive across scene loads through Awake and the
 * lazily created Instance property.
 */
using UnityEngine;

/// <summary>
/// 다국어 처리용 텍스트.
/// </summary>
public class Cs_Localization : MonoBehaviour
{
    /// <summary>
    /// Highest valid index: sz_Text gets MaxTextCount + 1 slots (0 to 239) and the last entry is
    /// written through this constant, so adding a string means raising it first, or writing the new
    /// index throws IndexOutOfRangeException on every call.
    /// </summary>
    private const int MaxTextCount = 239;
	/// <summary>
	/// Set by the first Awake or by the Instance getter; later components compare against it to
	/// decide whether to remove themselves.
	/// </summary>
	private static Cs_Localization _instance = null;

    /// <summary>
    /// Scratch table for this instance: _GetText overwrites every slot before reading one, so
    /// entries that embed a number or name hold only the arguments of the latest call.
    /// </summary>
    private string[] sz_Text = new string[MaxTextCount + 1];
    
	public Cs_Localization()
	{

	}
    

    /// <summary>
    /// For entries without placeholders; value and value2 go in as 0 and str_value3 as empty, so a
    /// placeholder entry asked for here still builds, e.g. GetText(232) gives "Gold 0 received a
    /// reward" outside the Korean region.
    /// </summary>
    public string GetText(int _textIndex)
    {
        return _GetText(_textIndex, 0, 0, string.Empty);
    }

    /// <summary>
    /// Serves entries 123 and 124, where value is a character number and value2 a price; the
    /// value-only entries 28, 232 and 233 also work through it, with value2 unused.
    /// </summary>
    public string GetText(int _textIndex, int value, int value2)
    {
        return _GetText(_textIndex, value, value2, string.Empty);
    }

    /// <summary>
    /// Serves entry 27, the only entry that reads str_value3; value2 goes in as 0. For example (27,
    /// 5, "13,000") outside the Korean region gives "Using 5 cube,", a line break, then "do you
    /// want to buy 13,000 gold?".
    /// </summary>
    public string GetText(int _textIndex, int value, string str_value3)
    {
        return _GetText(_textIndex, value, 0, str_value3);
    }
    
    
    /// <summary>
    /// Rebuilds all 240 entries, then returns the requested one in the current language. The cost
    /// is the same for every index, including the GetCharacterName and Utility.SetComma calls for
    /// entries 123 and 124 even when another entry is asked for. An index below 0 or above
    /// MaxTextCount throws IndexOutOfRangeException at the final lookup.
    /// </summary>
    private string _GetText(int _textIndex, int value, int value2, string str_value3)
    {
        sz_Text[0] = string.Empty;

        // screen 122 128
        sz_Text[1] = @"화면을 터치하세요@Please touch the screen...";

        // teampopup 4 10
        sz_Text[2] = @"확인@OK";
        sz_Text[3] = @"취소@Cancel";

        // lobby_main 15 21
        sz_Text[4] = @"업적@Achievement";
        sz_Text[5] = @"랭킹@Ranking";
        sz_Text[6] = @"옵션@Option";
        sz_Text[7] = @"캐릭터 변경@Change character";
        // As a verbatim (@"...") literal, \n here stays two characters, a backslash and an n,
        // rather than a line break; the same holds for every @-prefixed literal below, including
        // the \t sequences in entry 150.
        sz_Text[8] = @"캐릭터\n구매@Buy\ncharacter";
        sz_Text[9] = @"큐브 30@Cube 30";
        sz_Text[10] = @"골드@Gold";

        // store 20 26
        sz_Text[11] = @"골드 13,000@Gold 13,000";
        sz_Text[12] = @"골드 39,000@Gold 39,000";
        sz_Text[13] = @"골드 65,000@Gold 65,000";
        sz_Text[14] = @"골드 130,000@Gold 130,000";
        sz_Text[15] = @"골드 13,000개 구입@Buy 13,000";
        sz_Text[16] = @"골드 39,000개 구입@Buy 39,000";

        // storegold 26 32
        sz_Text[17] = @"골드 65,000개 구입\n(6,500 골드 추가 지급)@Buy 65,000 Gold\n(6,500 Gold add)";
        sz_Text[18] = @"골드 130,000개 구입\n(19,500 골드 추가 지급)@Buy 130,000 Gold\n(19,500 Gold add)";
        sz_Text[19] = @"큐브@Cube";
        sz_Text[20] = @"큐브 10@Cube 10";
        sz_Text[21] = @"큐브 50@Cube 50";
        sz_Text[22] = @"큐브 100@Cube 100";
        sz_Text[23] = @"큐브 10개 구입@Buy 10 Cube";

        // storecube 32 38
        sz_Text[24] = @"큐브 30개 구입@Buy 30 Cube";
        sz_Text[25] = @"큐브 50개 구입\n(큐브 5개 추가 지급)@Buy 50 Cube\n(5 Cube add)";
        sz_Text[26] = @"큐브 100개 구입\n(큐브 15개 추가 지급)@Buy 100 Cube\n(15 Cube add)";
        // The English part after '@' is an ordinary literal, so its \n is a real line break, while
        // the Korean part keeps the backslash-n pair.
        sz_Text[27] = @"큐브 " + value + @"개를 사용하여\n 골드" + str_value3 + @"개를 구입하시겠습니까?@Using " + value + " cube,\ndo you want to buy " + str_value3 + " gold?";
        sz_Text[28] = @"큐브 " + value + @"개를 구입하시겠습니까?@how many " + value + " cube do you buy?";

        // fide 38 44
        sz_Text[29] = @"구입이 성공하였습니다@Buy Success";

        // duranpackage 46 52
        sz_Text[30] = @"골드가 부족합니다.\n골드를 구입하시겠습니까?@Not enough gold.\nDo you want to buy gold?";
        // Entries from here through 59 contain no '@', so the split yields a single part and the
        // Korean text is returned in every region.
        sz_Text[31] = @"초보 모험가";
        sz_Text[32] = @"캐릭터 3개 보유";
        sz_Text[33] = @"열혈 모험가";
        sz_Text[34] = @"캐릭터 7개 보유";
        sz_Text[35] = @"폭풍 성장";
        sz_Text[36] = @"캐릭터 종류에 상관없이 최대 레벨 달성";

        // reward 53 59
        sz_Text[37] = @"몬스터 청소1";
        sz_Text[38] = @"오리지널 모드 몬스터 10마리 처리";
        sz_Text[39] = @"몬스터 청소2";
        sz_Text[40] = @"오리지널 모드 몬스터 50마리 처리";
        sz_Text[41] = @"몬스터 청소3";
        sz_Text[42] = @"오리지널 모드 몬스터 100마리 처리";
        

        //////////////////////////////////////////////////////////////////////////

        // ad_freegold
        sz_Text[43] = @"광고를 보면\n500골드 획득";
        sz_Text[44] = @"받음";
        sz_Text[45] = @"광고보고 얻은 돈은 원래 있던 돈 이상으로 쌓이지 않습니다.\n계속 보시겠습니까?";
        sz_Text[46] = @"더 받을 수 없음";
        sz_Text[47] = @"아직 광고를 불러오지 못했습니다.";
        sz_Text[48] = @"오늘은 광고를 모두 보셨습니다.\n내일 더 받으러 오세요!";
        sz_Text[49] = @"잠시 후 다시 시도해 주시기 바랍니다.";
        sz_Text[50] = @"보기";

        sz_Text[51] = @"광고가 준비되지 않았습니다.\n잠시 후 다시 시도해 주시기바랍니다.";
        sz_Text[52] = @"광고에 오류가 발생했습니다.\n잠시 후 다시 시도해 주시기바랍니다.";
        sz_Text[53] = @"광고를 모두 보셨습니다.\n내일 더 받으러 오세요!";
        sz_Text[54] = @"보상 받기";
        // GetCharacterName gives the name of character value (1 to 7). value2 is comma-formatted
        // in entry 123, while entry 124 prints it raw.
        sz_Text[55] = @"유닛1";
        sz_Text[56] = @"유닛2";
        sz_Text[57] = @"BOSS";
        sz_Text[58] = @"깜짝보물1";
        sz_Text[59] = @"깜짝보물2";
        
        
        //////////////////////////////////////////////////////////////////////////


        // vocation_page 81 87
        sz_Text[60] = string.Empty;
        sz_Text[61] = string.Empty;
        sz_Text[62] = string.Empty;
        sz_Text[63] = string.Empty;
        sz_Text[64] = string.Empty;
        sz_Text[65] = string.Empty;
        sz_Text[66] = string.Empty;
        sz_Text[67] = string.Empty;
        sz_Text[68] = string.Empty;
        sz_Text[69] = string.Empty;
        sz_Text[70] = string.Empty;
        sz_Text[71] = string.Empty;
        sz_Text[72] = string.Empty;
        sz_Text[73] = string.Empty;
        sz_Text[74] = string.Empty;
        sz_Text[75] = string.Empty;
        sz_Text[76] = string.Empty;
        sz_Text[77] = string.Empty;
        sz_Text[78] = string.Empty;
        sz_Text[79] = string.Empty;
        sz_Text[80] = string.Empty;
        sz_Text[81] = @"오리지널 모드@Original Mode";
        sz_Text[82] = @"보스 모드@Boss Mode";

        // btn_Option 83 89
        sz_Text[83] = @"배경음@Bgm";
        sz_Text[84] = @"배경음:SHK/홈페이지:http://soundholick.com@Bgm by SHK(Homepage : http://shoundholick.com)";
        sz_Text[85] = @"효과음@Sound Fx";
        sz_Text[86] = @"조작감도@Control";

        // btn_itemdetail 90 96
        sz_Text[87] = @"공격력 증가@Power Up";
        sz_Text[88] = @"캐릭터의 공격력을 상승시킵니다@Raises the attack power of the character";
        sz_Text[89] = @"공격속도 증가@AttackSpeed Up";
        sz_Text[90] = @"캐릭터의 공격속도를 상승시킵니다@Raises the attack speed of the character";
        sz_Text[91] = @"생명력 증가@Life Up";
        sz_Text[92] = @"캐릭터의 생명력을 증가시킵니다@Increases the life of the character";
        sz_Text[93] = @"공격범위 증가@Range Up";
        sz_Text[94] = @"캐릭터의 공격범위가 증가합니다@Increases the attack range of character";
        sz_Text[95] = @"보호막@Shield";
        sz_Text[96] = @"공격을 1회 무효화 한다@Protects the attack once";

        // btn_weapon 97 103
        sz_Text[97] = @"궁수 지원병기@Archer Weapon";
        sz_Text[98] = @"캐릭터의 공격을 돕는 병기를 사용합니다@Use your weapons to help attack the character";
        sz_Text[99] = @"법사 지원병기@Wizard Weapon";
        sz_Text[100] = @"캐릭터의 공격을 돕는 병기를  사용합니다@Use you weapons to help attack the character";

        // C_JobInfo.cs Set 104 110
        sz_Text[101] = @"듀란@Duran";
        sz_Text[102] = @"아르코@Arco";
        sz_Text[103] = @"카샤@Kasa";
        sz_Text[104] = @"코비@Cobi";
        sz_Text[105] = @"카밀라@Camilla";
        sz_Text[106] = @"바론@Baron";
        sz_Text[107] = @"아돌프@Adolph";

        // ShowCharDetail() 111 117
        sz_Text[108] = @"공격력@ATK";
        sz_Text[109] = @"생명력@HP";
        sz_Text[110] = @"공격속도@SPD";
        sz_Text[111] = @"레벨업@Level Up";
        sz_Text[112] = @"장착 중@Equipped";
        sz_Text[113] = @"특수능력@Ability";
        sz_Text[114] = @"일정 확률로 적의 공격을 방어하여 데미지 감소@Damage reduction to defend the enemy a chance";
        sz_Text[115] = @"일정 확률로 공격의 데미지가 크게 적용된다@The damage of the attack is largely a chance to apply";
        sz_Text[116] = @"주변에 떨어진 돈을 자동으로 습득@Pick up money that fall to the ground, automatically";
        sz_Text[117] = @"HP가 40% 이하로 떨어지면 공격력이 증가@Increases the attack done by HP falls below 40%";
        sz_Text[118] = @"특수능력은 다른 캐릭터를 사용하여도 그 능력이 누적으로 유지됩니다@Special abilities can be shared with other characters and abilities";

        // charge_page 123 129
        sz_Text[119] = @"차징범위@Charge\nrange";
        // Store prices: the Korean part shows won, the other part dollars, so the displayed
        // currency follows the region setting.
        sz_Text[120] = @"1단계@1st Step";
        sz_Text[121] = @"2단계@2nd Step";
        sz_Text[122] = @"3단계@3rd Step";

        // C_Character.cs ChangeCharacter() / C_Store.cs SetMessageBox 129 135
        sz_Text[123] = GetCharacterName(value) + @" 캐릭터를 봉인해제 하시겠습니까?\n해제하기 위하여는 " + Utility.SetComma(value2) + @" 골드가 필요합니다@Do you seal " + GetCharacterName(value) + @" character?\nIt needs " + Utility.SetComma(value2) + " gold to release it";
        sz_Text[124] = GetCharacterName(value) + @" 캐릭터를 봉인해제 하시겠습니까?\n해제하기 위하여는 " + value2 + @" 큐브가 필요합니다@Do you seal " + GetCharacterName(value) + @" character?\nIt needs " + value2 + " cube to release it";
        sz_Text[125] = @"골드가 부족합니다.\n골드를 구입하시겠습니까?@Not enough gold.\nDo you want to buy gold?";
        sz_Text[126] = @"큐브가 부족합니다.\n큐브를 구입하시겠습니까?@Not enough cube.\nDo you want to buy cube?";

        // battle_stage_page 136 142
        sz_Text[127] = @"오리지널\n모드@Original\nmode";
        sz_Text[128] = @"보스 모드@Boss mode";
        
        // help_pop 143 149
        sz_Text[129] = @"무한으로 등장하는 적부터 살아남아야 하는 모드입니다@This mode is to survive from infinite monsters";
        sz_Text[130] = @"보스 몬스터와 싸워 쓰러뜨려야 하는 모드입니다@This mode is to win Boss monsters";
        sz_Text[131] = @"캐릭터를 터치하고 유지하면 차지 공격을 할 수 있습니다@If you touch and keep your character can be charge attack";
        sz_Text[132] = @"몬스터는 돌진, 조준, 범위의 3가지 공격을 할 수 있습니다@Monsters have 3 types of attack -a rush, an aim, range";
        sz_Text[133] = @"아이템은 공격력이 올라가거나 생명력을 회복시켜 줍니다@Items is to increase the attack or to recover the HP";
        sz_Text[134] = @"가끔 등장하는 황금 고블린은 많은 돈을 떨어뜨립니다@Golden Goblin drops are often appeared a lot of money";

        // UI_Manager.cs   150 156
        sz_Text[135] = @"이어하기를 하시겠습니까?@Continue?";
        sz_Text[136] = @"큐브가 부족하여 이어하기를 할 수 없습니다@Cube is not enough, so you can not continue";
        sz_Text[137] = @"계속하기@Continue";
        sz_Text[138] = @"나가기@Exit";

        // C_Nickname.cs 157 163
        sz_Text[139] = @"옵션@Option";
        sz_Text[140] = @"게임에 사용할 닉네임을 입력하세요@Input your nickname";
        sz_Text[141] = @"1글자 이상 한글/영문/숫자로만\n입력 가능합니다@You can enter more than one character\nin Korean/English/numbers";
        sz_Text[142] = @"닉네임으로 사용할 수 없는 이름입니다@You can not use nickname";

        // option_page.cs 164 170
        sz_Text[143] = @"오리지널 모드에서는 스테이지를 많이 갈 수록 높은 점수를 얻을 수 있습니다@In the original mode, the more you kill monsters, the more you get high score";
        sz_Text[144] = @"보스 모드에서는 빠른 시간 내에 몬스터를 잡으면 높은 점수를 얻을 수 있습니다@In the boss mode, if you kill the boss in a short time, you get high score";
        sz_Text[145] = @"캐릭터의 레벨을 올리면 플레이가 쉬워집니다@The play is easier if you raise the level of you character";
        sz_Text[146] = @"게임에서 얻은 점수는 순위에 들면 랭킹에 기록됩니다@If game score is on the list, it is recorded in the rankings";
        sz_Text[147] = @"캐시 캐릭터를 보유하면 특수 능력을 다른 캐릭터들도 사용할 수 있습니다@Having a cube character, other characters use the special ablilities, too";
        sz_Text[148] = string.Empty;
        sz_Text[149] = @"지원병기 아이템을 사용하면 많은 몬스터를 잡을 수 있습니다@Use of support weapon items can kill many monsters";


        // narrative.cs 177 183
        sz_Text[150] = @"언제부터 인지는 모르지만 하늘과 땅을 잇는 듯한 거대한 탑이 있었다.\n이 곳에 왜 세워졌는지는 아는 사람은 아무도 없었고,\n\t다만 한 마법사가 신의 권위에 도전하기 위하여 세워졌다는 이야기만 있을 뿐 이였다.\n\n\t이 것에 의문을 품은 사람들은 탑을 조사하기 위하여 찾아봤지만,\n입구에 있는 위험을 알리는 듯한 경고문만 있을 뿐 이였다.\n\n“탑의 끝까지 올라가는 자. 세상의 진실을 알게 될 것이다.”\n\n탑의 정체를 연구하기 위한 학자, 자신의 용맹함을 과시하려는 전사,\n\t보물을 노리는 모험자 등 자신의 이익을 위하여 탑에 들어갔으나,\n아무도 돌아오지 않았다.\n\n이렇게 시간이 흐르고 탑에 도전하는 사람은 점점 줄어들었고,\n사람들의 기억에서는 점점 잊혀지고 있었다.\n\n\t탑은 왜 세워졌을까? 그 안에는 무엇이 있을까?\n그리고 탑이 가지고 있는 진실은 무엇일까?@Before one knows, there was a huge tower that it seems it connects the heaven with the earth.\nNobody knows why this tower was built,\nThere is the only story that a wizard built it to challenge God's authority\n\nMany people have doubts about tower, many people went to the tower to investigate the tower\nbut there was just a warning about danger/risk at the entrance.\n\n'a man who reach the top of the tower, will know the truth of the world.'\n\nscholars who researh, warriors who show his brave, treasure hunters etc,\nfor their own interests, went into the tower, but no one(nobody) came back.\nAs time went on, the number of challengers going into the tower has decreased and \nthis tower has been forgotten by the people.\n\nWhy this tower was built? what is in it?\nWhat is truth in the tower?";

        // store_package_choice.cs 184 190
        sz_Text[151] = @"캐릭터 패키지@Package";
        sz_Text[152] = @"코비 특별 패키지@Cobi package";
        sz_Text[153] = @"카밀라 특별 패키지@Camilla package";
        sz_Text[154] = @"바론 특별 패키지@Baron package";
        sz_Text[155] = @"아돌프 특별 패키지@Adolph package";
        sz_Text[156] = @"코비 캐릭터 봉인 해제\n + 65,000골드@Cobi Unseal\n + 65,000Gold";
        sz_Text[157] = @"카밀라 캐릭터 봉인 해제\n + 65,000골드@Camilla Unseal\n + 65,000Gold";
        sz_Text[158] = @"바론 캐릭터 봉인 해제\n + 65,000골드@Baron Unseal\n + 65,000Gold";
        sz_Text[159] = @"아돌프 캐릭터 봉인 해제\n + 65,000골드@Adolph Unseal\n + 65,000Gold";
        sz_Text[160] = "1. 조작 방법@1. Basic Control";

        // UI_Tutorial 191 197
        sz_Text[161] = @"방향을 정하고 슬라이스를 하면, 그 방향으로 이동!@after deciding a direction and swiping, moving in that direction!";
        sz_Text[162] = @"2. 공격&차지@2. Attack&Charge";
        sz_Text[163] = @"몬스터를 자동으로 공격,\n캐릭터를 누르고 있으면 기를 모아 강력한 공격!@Automatic attacking monster,\nPress and hold character a powerful attack character!";
        sz_Text[164] = "3. 몬스터@3. Monster";
        sz_Text[165] = @"깜빡이는 장소에서 몬스터의 등장!\n그리고 공격 방법이 다른 몬스터!@Monsters appear at the blinking place!\nAnd attack other monsters!";
        sz_Text[166] = "4. 아이템 획득@4. Items";
        sz_Text[167] = @"몬스터를 처치하면 일정확률로 아이템이!\n아이템은 골드,HP 증가,공격력 증가!@After killing monsters, you gain items with constant rate!\nItem - GOLD, HP, ATTACK";

        // UI_Tutorial 198 204
        sz_Text[168] = "1. 공격@1. Attack";
        sz_Text[169] = @"몬스터는 움직이지 않으며, 근처에 가면 자동으로 공격!@Monster does not move, attack up close automatically!";
        sz_Text[170] = "2. 전투@2. Battle";
        sz_Text[171] = @"바닥에 표시되는 알림은 보스가 공격하는 장소이므로 피해가며 싸운다!@Please avoid the place where warning on the bottom is the boss attack.";
        sz_Text[172] = "3. 특수 공격@3. Special Attack";
        sz_Text[173] = @"일부 공격은 안전한 지대로 이동하여야 공격을 피할 수 있다!@for some attack by monster, you can avoid attacks to move to safe zone!";
        sz_Text[174] = "4. 랭킹@4. Ranking";
        sz_Text[175] = @"보스를 빠르게 처리하여 높은 점수를 받아 순위에 도전!@Ranking with high score to kill the boss in a short time";

        // boss_page 205 211
        sz_Text[176] = @"타락한 정령@Fallen Spirits";
        sz_Text[177] = @"맹세의 수호자@Guardian of the Oath";
        sz_Text[178] = @"불꽃의 주인@Master of Flame";
        sz_Text[179] = @"입장하기@Enterance";
        sz_Text[180] = @"최고 점수@Best Score";
        sz_Text[181] = @"캐릭터\n선택@Select\ncharacter";
        sz_Text[182] = @"입장불가@Impossible";

        // boss_popup 212 218
        sz_Text[183] = @"이전 보스를 처치해야 입장할 수 있습니다@You need to be admitted killing previous boss";
        sz_Text[184] = @"게임은 재밌으신가요?\n리뷰를 작성해주시면 큐브 5개를 드리고 있어요.\n리뷰를 하러 가볼까요?@Did the game is funny?\n Please write a review of five cubes.\nWould you like to review?";
        sz_Text[185] = @"보상이 지급되었습니다.@The reward was paid.";
        sz_Text[186] = @"오늘 하루 동안 열지 않기@Today do not see during the day";
        sz_Text[187] = @"닫기@Close";

        // lobby_vis_button 219 225
        sz_Text[188] = @"오리지널 튜토리얼@Original Tutorial";
        sz_Text[189] = @"보스 튜토리얼@Boss Tutorial";

        // item_select_page 226 232
        sz_Text[190] = @"아이템을 선택해주세요@Please select items";
        sz_Text[191] = @"없음@None";

        // store_page 233 239
        sz_Text[192] = @"본 상품은 구입 후 환불이 불가능합니다.\n구입하시겠습니까?@This product will not be refunded.\nWould you like to buy?";
        sz_Text[193] = @"구입불가@No purchase";

        ///////

        sz_Text[194] = string.Empty;
        sz_Text[195] = string.Empty;
        sz_Text[196] = string.Empty;
        sz_Text[197] = string.Empty;
        sz_Text[198] = string.Empty;
        sz_Text[199] = string.Empty;

        // B_Item.cs
        sz_Text[200] = @"꽝@Nothing";
        sz_Text[201] = @"게임을 종료하시겠습니까?@Are you sure you want to quit?";

        sz_Text[202] = @"1,100원@$0.99";
        sz_Text[203] = @"3,300원@$2.99";
        sz_Text[204] = @"5,500원@$4.99";
        sz_Text[205] = @"9,900원@$8.99";

        sz_Text[206] = @"이미 구입한 상품입니다@The goods has \nalready been purchased";
        sz_Text[207] = @"다른 기기에서 접속되어\n있는 계정입니다@The account that is connected\non other devices";
        sz_Text[208] = @"연결상태가 좋지 않습니다.\n다시 시도합니다@The connecting is poor.\nTry again";

        sz_Text[209] = @"조작 결정@Operation Select";
        sz_Text[210] = @"조작 타입 A@Operation Type A";
        sz_Text[211] = @"조작 타입 B@Operation Type B";
        sz_Text[212] = @"조작 타입 C@Operation Type C";

        sz_Text[213] = @"기본 조작 타입입니다@Basic Operations";
        sz_Text[214] = @"캐릭터 이동 - 스와이프@Move -Swipe";
        sz_Text[215] = @"차지 사용 - 터치@Charge - Touch";
        sz_Text[216] = @"특징1 - 점수 20% 보너스@Features 1 - Score 20% bonus";
        sz_Text[217] = @"특징2 - 차지 공격 2단계 시작@Features 2 - Charge Attack Step2";

        sz_Text[218] = @"가상 패드 조작 방식입니다@Virtual pad operation";
        sz_Text[219] = @"캐릭터 이동 - 방향 패드(왼쪽)@Move - Pad(Left)";
        sz_Text[220] = @"차지 사용 - 차지 버튼@Charge - Charge button";
        sz_Text[221] = @"특징1 - 차지 공격 1단계 시작@Features 1 - Charge Attack Step1";

        sz_Text[222] = @"가상 패드 조작 방식입니다@Virtual pad operation";
        sz_Text[223] = @"캐릭터 이동 - 방향 패드(오른쪽)@Move - Pad(Right)";
        sz_Text[224] = @"차지 사용 - 차지 버튼@Charge - Charge button";
        sz_Text[225] = @"특징1 - 차지 공격 1단계 시작@Features 1 - Charge Attack Step1";
        sz_Text[226] = @"조작은 옵션 창에서 변경이 가능합니다@Operation can be changed in the option";

        sz_Text[227] = @"보상@Reward";
        sz_Text[228] = @"접속 보상@Login Reward";
        sz_Text[229] = @"플레이 보상@Play Reward";
        sz_Text[230] = @"회@Time";
        sz_Text[231] = @"남음@Later";

        // value is the amount granted: GetText(232, 500, 0) outside the Korean region reads "Gold
        // 500 received a reward".
        sz_Text[232] = @"골드 " + value + @"가 지급되었습니다@Gold " + value + " received a reward";
        sz_Text[233] = @"큐브 " + value + @"가 지급되었습니다@Cube " + value + " received a reward";

        sz_Text[234] = @"조작은 옵션 창에 변경이 가능합니다@Operation can be changed in the option";

        sz_Text[235] = @"적립@Earn";

        sz_Text[236] = @"새 버전이 나왔습니다!\n확인을 누르면 다운로드 페이지로 이동합니다.@There is a new version!\nPress OK to go to the download page.";

        sz_Text[237] = @"무료 골드@Free Gold";
        sz_Text[238] = @"광고를 보면\n500G 획득@Watch a video and\nearn 500 Gold";
        sz_Text[MaxTextCount] = @"광고를 더 이상 볼 수 없습니다@Sorry no free offers at this time,\ncheck back later.";

        // Splitting on '@' gives [Korean, English] for paired entries and one element for unpaired
        // ones; any text after a second '@' would land in a third part that is never returned.
        string[] temp = sz_Text[_textIndex].Split('@');

        // Exact, case-sensitive comparison with "Korean"; every other region value takes the
        // English branch below.
        if (UserInfo.Instance.MY_REGION.Equals("Korean"))
        {
            return temp[0];
        }
        
        // Falls back to the single part when an entry has no English text, e.g. entry 44 returns
        // its Korean word in every region.
        return temp.Length > 1 ? temp[1] : temp[0];
    }


    /// <summary>
    /// Returns the name of character 1 to 7 (entries 101 to 107, already set in this pass) in the
    /// current language. Any other index gives the empty string.
    /// </summary>
    private string GetCharacterName(int index)
    {
        // The upper bound comes from Global.MaxCharacterCount, so names must exist from entry 101
        // up to 100 plus that count; index 0 or below returns empty, which entries 123 and 124 hit
        // whenever value is 0.
        if (index >= 1 && index <= Global.MaxCharacterCount)
        {
            // Taking part 1 directly relies on each name entry containing '@'; a name stored
            // without one would throw IndexOutOfRangeException for non-Korean regions.
            return sz_Text[index + 100].Split('@')[UserInfo.Instance.MY_REGION.Equals("Korean") ? 0 : 1];
        }

        return string.Empty;
    }

    /// <summary>
    /// Goes through GetText, so it rebuilds the whole table; it checks no range, so index + 100
    /// must stay within 0 to 239, and index 3 gives entry 103.
    /// </summary>
    public string m_GetCharacterName(int index)
    {
        return GetText(index + 100);
    }

    #region Awake
    /// <summary>
    /// Awake this instance.
    /// </summary>
    private void Awake()
    {
		// The first instance to wake keeps the slot; a later one removes only its own component
		// with Destroy(this), leaving its GameObject in place.
		if(_instance == null)
        {

			_instance = this;
			// DontDestroyOnLoad acts on the whole GameObject, so any other components on it also
			// outlive scene changes.
			DontDestroyOnLoad(gameObject);
        } else
        {
			if(_instance != this) {
				Debug.LogWarning("A singleton already exists! Destroying new one.");
				Destroy(this);
			}
        }
    }
    #endregion
	
	public static Cs_Localization Instance
	{
		get
		{
			if (_instance == null)
			{
				// An existing component in the scene is adopted first; a new GameObject is made
				// only when none is found.
				_instance = FindObjectOfType(typeof(Cs_Localization)) as Cs_Localization;
				if (_instance == null)
				{
					Debug.Log("Cs_Localization Instance Create");
					// AddComponent runs Awake at once on this new active object, which finds
					// _instance still null, claims it and marks the object DontDestroyOnLoad
					// before this assignment stores the same reference.
					_instance = new GameObject("Cs_Localization").AddComponent<Cs_Localization>();
				}
			}
			return _instance;
		}
		
	}
}
