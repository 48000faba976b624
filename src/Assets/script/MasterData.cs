/*
 * Holds the game's shared data: layout and timing constants, enum ids, the play record, values
 * handed from one screen to the next, text and number tables, and sound and image helpers. The
 * record lives in static arrays that LocaldataLoad fills from PlayerPrefs and LocaldataSave writes
 * back. The hand-over fields are static as well, so both outlive any one MasterData object. The
 * per-place tables are instance fields built when an object is constructed, each by splitting
 * every '|'-separated entry of the static places list. Sound calls go through the SoundManager
 * singleton, which is given the BGM and SE file names once per instance before its first use.
 */
using UnityEngine;
using System.IO;
using System.Linq;

public class MasterData : MonoBehaviour {

	// 定数
	public const int flagW = 75;			// 国旗の幅(640基準)
	public const int flagH = 50;			// 国旗の高さ
	public const float cmn_rWidth = 640f;	// 画面制作時の幅
	public const int footerH = 120;			// フッターの高さ(1280基準)
	public const float cmn_touch_sec = 0.5f;	// タップとみなす時間
	public const float beat_sec = 0.5f;		// ボタンの鼓動周期
	public const float beat_percent = 1.1f;	// 鼓動の拡大率
	public const float touch_mag = 1.2f;	// タッチ時の拡大率

	public enum localSystem { LOCAL_JAPAN, LOCAL_USA }
	public enum select_area { AREA_ASIA, AREA_PACIFIC, AREA_NORTH_A, AREA_SOUTH_A, AREA_OCEANIA, AREA_AFRICA, AREA_EUROPE, AREA_SPECIAL }
	/// <summary>
	/// 17, 49 and 103 point at the Maldives, South Pole and Indian Ocean entries of places, and
	/// COUNTRY_MAX equals the size of the per-place save arrays below.
	/// </summary>
	public enum country_kind { MALDIVES = 17, EARTH_SOUTH = 49, CHI = 74, EARTH_INDIAN = 103, COUNTRY_MAX = 227 }
	public enum num_num { NUM_MARK_KAI = 11 }

	// BGM番号
	public enum BGM { BGM_HELP = 6 }
	public enum sound_bgm { BGM_FROM_TOP = 3 }
	/// <summary>
	/// Every value here is an index into stringBgm: BGM_HELP 6 is "bgm_help" and BGM_FROM_TOP 3 is
	/// "bgm_list". The goal entries run from 7 ("bgm_goal_asia") to 24 ("bgm_goal_underground") in
	/// the same order as the array, so a new track has to be added to both in step.
	/// </summary>
	public enum SndIdx {
		GOAL_ASIA = 7, GOAL_INDIA, GOAL_CHINA, GOAL_RUSSIA, GOAL_OCEANIA, GOAL_AMERICA, GOAL_LATIN,
		GOAL_SOUTHAMERICA, GOAL_ARGENTINE, GOAL_BRAZIL, GOAL_AFRICA, GOAL_EUROPE, GOAL_DESERTISLAND,
		GOAL_SOUTH, GOAL_HEAVEN, GOAL_HELL, GOAL_UFO, GOAL_UNDERGROUND
	}
	// SE番号
	public enum SE { SE_MENU = 7 }
	/// <summary>
	/// Indexes into stringSe: 7 plays "se_select" and 8 plays "se_back", and SE.SE_MENU is also 7.
	/// </summary>
	public enum sound_se { SE_KETTEI = 7, SE_CANSEL = 8 }

	// セーブデータ
	// cmn: 0 言語 2 プレイ回数 3 総距離 4 総時間 5 死亡 6 最長距離 7 最高得点 8 アイテム 9 ラッキースポット 10 スコップ
	public static int[] localdata_cmn = new int[11];
	/// <summary>
	/// One slot per place index from 0 to COUNTRY_MAX-1, addressed by the arrive value. A place
	/// with no saved key loads as a count of 0 and a date of "".
	/// </summary>
	public static int[] localdata_goal_cnt = new int[227];
	public static string[] localdata_goal_date = new string[227];

	// 画面間の受け渡し
	public static bool from_list;
	/// <summary>
	/// These hand-over fields are static, so a value set by the scene that ends a run is still
	/// there when the next scene creates its own MasterData. The tests set arrive, reason,
	/// lucky_spot and the dig_ values this way before loading Arrive.
	/// </summary>
	public static bool from_result;
	public static int list_area;
	public static int arrive;
	public static int reason;
	public static float dig_score;
	public static float dig_time;
	public static float dig_dist;
	public static int lucky_spot;
	public static int item_get;
	public static int scoop_cnt;
	public static int karma;
	public static string goal_bg;
	public static int goal_bg_num;
	public static SndIdx goal_bgm;
	public static int goal_stat;

	/// <summary>
	/// Index of the BGM last started, or -1 when none is playing. Because it is static, a scene
	/// that asks for the track already playing does not restart it.
	/// </summary>
	static int bgm_now = -1;
	/// <summary>
	/// The SoundManager that has already been given the sound names. Sound compares it by
	/// reference, so a different instance gets initialised once.
	/// </summary>
	static SoundManager sound_loaded;

	/// <summary>
	/// An entry's position is the BGM id used by sndPlayBGM and by the enums above, so entries must
	/// not be reordered or removed.
	/// </summary>
	private string[] stringBgm = {
		"bgm_skit", "bgm_title", "bgm_diary", "bgm_list", "bgm_dig", "bgm_dig_turn", "bgm_help",
		"bgm_goal_asia", "bgm_goal_india", "bgm_goal_china", "bgm_goal_russia", "bgm_goal_oceania",
		"bgm_goal_america", "bgm_goal_latin", "bgm_goal_southamerica", "bgm_goal_argentine", "bgm_goal_brazil",
		"bgm_goal_africa", "bgm_goal_europe", "bgm_goal_desertisland", "bgm_goal_south", "bgm_goal_heaven",
		"bgm_goal_hell", "bgm_goal_ufo", "bgm_goal_underground"
	};
	/// <summary>
	/// An entry's position is the SE id. The empty strings only keep later names at their ids, and
	/// they are filtered out before the names go to SoundManager.Init.
	/// </summary>
	private string[] stringSe = {
		"", "", "", "", "", "", "se_logo", "se_select", "se_back", "se_lucky", "se_start",
		"", "", "se_dig", "se_item1", "se_item2", "", "se_food", "se_death", "se_air", "se_water", "se_quit"
	};

	// 国データ: 名前|Name|首都|Capital|メモ (217以降は特殊ステージ)
	private static string[] places = {
		"泰国|Thailand|曼谷|Bangkok|微笑之国，寺庙金光闪闪。",
		"越南|Vietnam|河内|Hanoi|摩托车的海洋，河粉很好吃。",
		"老挝|Laos|万象|Vientiane|湄公河畔悠闲的佛国。",
		"柬埔寨|Cambodia|金边|Phnom Penh|吴哥窟沉睡在丛林之中。",
		"香港|Hong Kong|中国特别行政区|Special Administrative Region of China|百万夜景与美食之都。",
		"缅甸|Myanmar|内比都|Naypyidaw|万座佛塔林立的蒲甘平原。",
		"马来西亚|Malaysia|吉隆坡|Kuala Lumpur|双子塔直插云霄。",
		"新加坡|Singapore|新加坡|Singapore|鱼尾狮守护的花园城市。",
		"印度尼西亚|Indonesia|雅加达|Jakarta|由一万七千多个岛屿组成。",
		"菲律宾|Philippines|马尼拉|Manila|七千多个岛屿与碧海。",
		"文莱|Brunei|斯里巴加湾市|Bandar Seri Begawan|金顶清真寺熠熠生辉。",
		"东帝汶|East Timor|帝力|Dili|亚洲最年轻的国家之一。",
		"印度|India|新德里|New Delhi|泰姬陵与咖喱的国度。",
		"巴基斯坦|Pakistan|伊斯兰堡|Islamabad|喀喇昆仑山脉雄伟壮丽。",
		"孟加拉国|Bangladesh|达卡|Dhaka|河流纵横的水之国。",
		"尼泊尔|Nepal|加德满都|Kathmandu|仰望世界屋脊喜马拉雅。",
		"不丹|Bhutan|廷布|Thimphu|追求幸福指数的山国。",
		"马尔代夫|Maldives|马累|Male|印度洋上的珍珠项链。",
		"斯里兰卡|Sri Lanka|科伦坡|Colombo|红茶飘香的岛国。",
		"巴厘岛|Bali|登巴萨|Denpasar|众神之岛，梯田如画。",
		"普吉岛|Phuket|普吉镇|Phuket Town|安达曼海的明珠。",
		"中国|China|北京|Beijing|万里长城蜿蜒千里。",
		"韩国|South Korea|首尔|Seoul|泡菜与流行音乐的国度。",
		"蒙古|Mongolia|乌兰巴托|Ulaanbaatar|辽阔草原上的蒙古包。",
		"朝鲜|North Korea|平壤|Pyongyang|神秘的半岛北部。",
		"西藏|Tibet|拉萨|Lhasa|布达拉宫高耸入云。",
		"新疆|Xinjiang|乌鲁木齐|Urumqi|丝绸之路上的瓜果之乡。",
		"四川|Sichuan|成都|Chengdu|大熊猫和麻辣火锅。",
		"云南|Yunnan|昆明|Kunming|四季如春的彩云之南。",
		"海南|Hainan|海口|Haikou|椰风海韵的热带岛屿。",
		"广西|Guangxi|南宁|Nanning|桂林山水甲天下。",
		"内蒙古|Inner Mongolia|呼和浩特|Hohhot|风吹草低见牛羊。",
		"黑龙江|Heilongjiang|哈尔滨|Harbin|冰雪大世界闪闪发光。",
		"青海|Qinghai|西宁|Xining|青海湖像一面蓝宝石。",
		"山东|Shandong|济南|Jinan|泰山日出与孔子故里。",
		"福建|Fujian|福州|Fuzhou|土楼与乌龙茶的故乡。",
		"甘肃|Gansu|兰州|Lanzhou|敦煌莫高窟与兰州拉面。",
		"济州岛|Jeju|济州市|Jeju City|火山与橘子的度假岛。",
		"沙巴|Sabah|亚庇|Kota Kinabalu|神山京那巴鲁俯瞰雨林。",
		"苏门答腊|Sumatra|棉兰|Medan|猩猩栖息的热带雨林。",
		"宿务|Cebu|宿务市|Cebu City|鲸鲨同游的海岛。",
		"喀拉拉|Kerala|特里凡得琅|Thiruvananthapuram|椰林水乡，香料之地。",
		"果阿|Goa|帕纳吉|Panaji|葡萄牙风情的海滩。",
		"拉达克|Ladakh|列城|Leh|高原上的小西藏。",
		"无人岛|Desert Island|||只有椰子树和海浪的小岛。",
		"关岛|Guam|阿加尼亚|Hagatna|阳光明媚的度假胜地。",
		"北马里亚纳群岛|Northern Mariana Islands|塞班|Saipan|潜水爱好者的天堂。",
		"夏威夷|Hawaii|火奴鲁鲁|Honolulu|草裙舞与冲浪的海岛。",
		"密克罗尼西亚|Micronesia|帕利基尔|Palikir|散落在太平洋的六百岛。",
		"南极|South Pole|||企鹅们在冰原上等着你。",
		"美国|United States|华盛顿|Washington, D.C.|自由女神像高举火炬。",
		"加拿大|Canada|渥太华|Ottawa|枫叶之国，极光绚烂。",
		"格陵兰|Greenland|努克|Nuuk|世界最大的岛，冰川连绵。",
		"墨西哥|Mexico|墨西哥城|Mexico City|玛雅金字塔与塔可饼。",
		"危地马拉|Guatemala|危地马拉城|Guatemala City|玛雅文明的心脏。",
		"伯利兹|Belize|贝尔莫潘|Belmopan|大蓝洞深不见底。",
		"萨尔瓦多|El Salvador|圣萨尔瓦多|San Salvador|火山之国。",
		"洪都拉斯|Honduras|特古西加尔巴|Tegucigalpa|科潘遗址的石碑。",
		"尼加拉瓜|Nicaragua|马那瓜|Managua|湖泊与火山的国度。",
		"哥斯达黎加|Costa Rica|圣何塞|San Jose|没有军队的生态乐园。",
		"巴拿马|Panama|巴拿马城|Panama City|连接两大洋的运河。",
		"古巴|Cuba|哈瓦那|Havana|老爷车穿行在彩色街道。",
		"牙买加|Jamaica|金斯敦|Kingston|雷鬼音乐和蓝山咖啡。",
		"海地|Haiti|太子港|Port-au-Prince|加勒比的第一个独立国家。",
		"多米尼加|Dominican Republic|圣多明各|Santo Domingo|棒球与白沙滩。",
		"巴哈马|Bahamas|拿骚|Nassau|小猪在海里游泳。",
		"波多黎各|Puerto Rico|圣胡安|San Juan|城堡守护的港湾。",
		"特立尼达和多巴哥|Trinidad and Tobago|西班牙港|Port of Spain|狂欢节与钢鼓。",
		"巴巴多斯|Barbados|布里奇敦|Bridgetown|朗姆酒的故乡。",
		"圣卢西亚|Saint Lucia|卡斯特里|Castries|双峰耸立的海岛。",
		"格林纳达|Grenada|圣乔治|St. George's|香料之岛，肉豆蔻飘香。",
		"多米尼克|Dominica|罗索|Roseau|自然之岛，沸湖冒泡。",
		"安提瓜和巴布达|Antigua and Barbuda|圣约翰|St. John's|一年365个海滩。",
		"阿根廷|Argentina|布宜诺斯艾利斯|Buenos Aires|探戈与烤肉的国度。",
		"智利|Chile|圣地亚哥|Santiago|细长的国土与复活节岛。",
		"秘鲁|Peru|利马|Lima|天空之城马丘比丘。",
		"玻利维亚|Bolivia|苏克雷|Sucre|天空之镜乌尤尼盐湖。",
		"厄瓜多尔|Ecuador|基多|Quito|赤道穿过的国家。",
		"哥伦比亚|Colombia|波哥大|Bogota|咖啡与翡翠的故乡。",
		"委内瑞拉|Venezuela|加拉加斯|Caracas|天使瀑布从天而降。",
		"圭亚那|Guyana|乔治敦|Georgetown|凯厄图尔瀑布气势磅礴。",
		"苏里南|Suriname|帕拉马里博|Paramaribo|雨林覆盖的小国。",
		"巴西|Brazil|巴西利亚|Brasilia|地球的另一边，桑巴与足球！",
		"乌拉圭|Uruguay|蒙得维的亚|Montevideo|牛比人多的牧场之国。",
		"巴拉圭|Paraguay|亚松森|Asuncion|伊瓜苏瀑布就在附近。",
		"法属圭亚那|French Guiana|卡宴|Cayenne|火箭从这里飞向太空。",
		"澳大利亚|Australia|堪培拉|Canberra|袋鼠和考拉的大陆。",
		"新西兰|New Zealand|惠灵顿|Wellington|羊比人多，风景如画。",
		"巴布亚新几内亚|Papua New Guinea|莫尔兹比港|Port Moresby|极乐鸟飞舞的森林。",
		"斐济|Fiji|苏瓦|Suva|南太平洋的度假天堂。",
		"所罗门群岛|Solomon Islands|霍尼亚拉|Honiara|珊瑚礁环绕的群岛。",
		"瓦努阿图|Vanuatu|维拉港|Port Vila|蹦极的发源地。",
		"萨摩亚|Samoa|阿皮亚|Apia|每天最早迎来日落。",
		"汤加|Tonga|努库阿洛法|Nuku'alofa|与座头鲸一起游泳。",
		"基里巴斯|Kiribati|塔拉瓦|South Tarawa|最早迎接新年的国家。",
		"图瓦卢|Tuvalu|富纳富提|Funafuti|海拔最低的珊瑚岛国。",
		"瑙鲁|Nauru|亚伦|Yaren|世界上最小的岛国。",
		"马绍尔群岛|Marshall Islands|马朱罗|Majuro|环礁连成的项链。",
		"帕劳|Palau|恩吉鲁穆德|Ngerulmud|水母湖里漂着无毒水母。",
		"新喀里多尼亚|New Caledonia|努美阿|Noumea|天堂最近的岛屿。",
		"法属波利尼西亚|French Polynesia|帕皮提|Papeete|大溪地的水上屋。",
		"库克群岛|Cook Islands|阿瓦鲁阿|Avarua|潟湖清澈见底。",
		"塔斯马尼亚|Tasmania|霍巴特|Hobart|袋獾出没的荒野之岛。",
		"印度洋|Indian Ocean|||一望无际的蓝色大海。",
		"埃及|Egypt|开罗|Cairo|金字塔与狮身人面像。",
		"利比亚|Libya|的黎波里|Tripoli|撒哈拉沙漠中的古城。",
		"突尼斯|Tunisia|突尼斯|Tunis|迦太基遗址与蓝白小镇。",
		"阿尔及利亚|Algeria|阿尔及尔|Algiers|非洲面积最大的国家。",
		"摩洛哥|Morocco|拉巴特|Rabat|蓝色小镇舍夫沙万。",
		"西撒哈拉|Western Sahara|阿尤恩|Laayoune|沙丘连绵到大西洋。",
		"毛里塔尼亚|Mauritania|努瓦克肖特|Nouakchott|撒哈拉之眼在沙漠中凝视。",
		"马里|Mali|巴马科|Bamako|泥土建成的大清真寺。",
		"尼日尔|Niger|尼亚美|Niamey|尼日尔河流过沙漠。",
		"乍得|Chad|恩贾梅纳|N'Djamena|乍得湖是沙漠中的绿洲。",
		"苏丹|Sudan|喀土穆|Khartoum|青白尼罗河在此交汇。",
		"南苏丹|South Sudan|朱巴|Juba|世界上最年轻的国家。",
		"埃塞俄比亚|Ethiopia|亚的斯亚贝巴|Addis Ababa|咖啡的发源地。",
		"厄立特里亚|Eritrea|阿斯马拉|Asmara|意大利风情的高原城市。",
		"吉布提|Djibouti|吉布提|Djibouti|盐湖阿萨尔湖白茫茫。",
		"索马里|Somalia|摩加迪沙|Mogadishu|非洲之角的海岸线。",
		"肯尼亚|Kenya|内罗毕|Nairobi|动物大迁徙的草原。",
		"乌干达|Uganda|坎帕拉|Kampala|山地大猩猩的家。",
		"卢旺达|Rwanda|基加利|Kigali|千丘之国。",
		"布隆迪|Burundi|基特加|Gitega|鼓声震天的小国。",
		"坦桑尼亚|Tanzania|多多马|Dodoma|乞力马扎罗山的雪。",
		"塞内加尔|Senegal|达喀尔|Dakar|粉红色的玫瑰湖。",
		"冈比亚|Gambia|班珠尔|Banjul|沿河而生的细长国家。",
		"几内亚比绍|Guinea-Bissau|比绍|Bissau|比热戈斯群岛的河马。",
		"几内亚|Guinea|科纳克里|Conakry|西非的水塔。",
		"塞拉利昂|Sierra Leone|弗里敦|Freetown|狮子山的国度。",
		"利比里亚|Liberia|蒙罗维亚|Monrovia|非洲最早的共和国。",
		"科特迪瓦|Cote d'Ivoire|亚穆苏克罗|Yamoussoukro|可可豆产量世界第一。",
		"布基纳法索|Burkina Faso|瓦加杜古|Ouagadougou|正直者的国度。",
		"加纳|Ghana|阿克拉|Accra|巧克力原料的故乡。",
		"多哥|Togo|洛美|Lome|巫毒市场充满神秘。",
		"贝宁|Benin|波多诺伏|Porto-Novo|水上村落冈维埃。",
		"尼日利亚|Nigeria|阿布贾|Abuja|非洲人口最多的国家。",
		"佛得角|Cape Verde|普拉亚|Praia|大西洋上的火山群岛。",
		"圣多美和普林西比|Sao Tome and Principe|圣多美|Sao Tome|赤道上的巧克力岛。",
		"喀麦隆|Cameroon|雅温得|Yaounde|非洲的缩影。",
		"中非|Central African Republic|班吉|Bangui|非洲大陆的正中央。",
		"赤道几内亚|Equatorial Guinea|马拉博|Malabo|火山岛上的首都。",
		"加蓬|Gabon|利伯维尔|Libreville|大象在海滩上散步。",
		"刚果（布）|Republic of the Congo|布拉柴维尔|Brazzaville|刚果河畔的雨林。",
		"刚果（金）|DR Congo|金沙萨|Kinshasa|倭黑猩猩的故乡。",
		"安哥拉|Angola|罗安达|Luanda|卡兰杜拉瀑布奔流不息。",
		"赞比亚|Zambia|卢萨卡|Lusaka|维多利亚瀑布雷声轰鸣。",
		"马拉维|Malawi|利隆圭|Lilongwe|非洲温暖的心。",
		"莫桑比克|Mozambique|马普托|Maputo|印度洋的珊瑚海岸。",
		"津巴布韦|Zimbabwe|哈拉雷|Harare|大津巴布韦石头城。",
		"博茨瓦纳|Botswana|哈博罗内|Gaborone|奥卡万戈三角洲的大象。",
		"纳米比亚|Namibia|温得和克|Windhoek|红色沙丘与枯树。",
		"南非|South Africa|比勒陀利亚|Pretoria|桌山与好望角。",
		"莱索托|Lesotho|马塞卢|Maseru|天空中的王国。",
		"斯威士兰|Eswatini|姆巴巴内|Mbabane|王国里的芦苇节。",
		"马达加斯加|Madagascar|塔那那利佛|Antananarivo|猴面包树大道与狐猴。",
		"毛里求斯|Mauritius|路易港|Port Louis|海底瀑布的奇观。",
		"塞舌尔|Seychelles|维多利亚|Victoria|巨龟漫步的海岛。",
		"科摩罗|Comoros|莫罗尼|Moroni|香水之岛，依兰飘香。",
		"留尼汪|Reunion|圣但尼|Saint-Denis|活火山喷发的海岛。",
		"英国|United Kingdom|伦敦|London|大本钟与下午茶。",
		"爱尔兰|Ireland|都柏林|Dublin|翡翠岛与黑啤酒。",
		"法国|France|巴黎|Paris|埃菲尔铁塔与浪漫之都。",
		"德国|Germany|柏林|Berlin|啤酒与童话城堡。",
		"意大利|Italy|罗马|Rome|比萨斜塔与意大利面。",
		"西班牙|Spain|马德里|Madrid|圣家族大教堂与斗牛。",
		"葡萄牙|Portugal|里斯本|Lisbon|大航海时代的起点。",
		"荷兰|Netherlands|阿姆斯特丹|Amsterdam|风车与郁金香。",
		"比利时|Belgium|布鲁塞尔|Brussels|巧克力与华夫饼。",
		"卢森堡|Luxembourg|卢森堡|Luxembourg|千年要塞之城。",
		"瑞士|Switzerland|伯尔尼|Bern|阿尔卑斯山与手表。",
		"奥地利|Austria|维也纳|Vienna|音乐之都。",
		"列支敦士登|Liechtenstein|瓦杜兹|Vaduz|邮票王国。",
		"摩纳哥|Monaco|摩纳哥|Monaco|赛车与赌场的小国。",
		"安道尔|Andorra|安道尔城|Andorra la Vella|比利牛斯山中的免税天堂。",
		"圣马力诺|San Marino|圣马力诺|San Marino|最古老的共和国。",
		"梵蒂冈|Vatican City|梵蒂冈城|Vatican City|世界上最小的国家。",
		"马耳他|Malta|瓦莱塔|Valletta|骑士团守护的岛。",
		"丹麦|Denmark|哥本哈根|Copenhagen|小美人鱼与乐高积木。",
		"挪威|Norway|奥斯陆|Oslo|峡湾与极光。",
		"瑞典|Sweden|斯德哥尔摩|Stockholm|诺贝尔奖的故乡。",
		"芬兰|Finland|赫尔辛基|Helsinki|圣诞老人村与桑拿。",
		"冰岛|Iceland|雷克雅未克|Reykjavik|冰与火之国。",
		"爱沙尼亚|Estonia|塔林|Tallinn|中世纪古城与数字国家。",
		"拉脱维亚|Latvia|里加|Riga|波罗的海的巴黎。",
		"立陶宛|Lithuania|维尔纽斯|Vilnius|琥珀之国。",
		"波兰|Poland|华沙|Warsaw|肖邦的故乡。",
		"土耳其|Turkey|安卡拉|Ankara|热气球飞过卡帕多奇亚。",
		"捷克|Czech Republic|布拉格|Prague|百塔之城。",
		"斯洛伐克|Slovakia|布拉迪斯拉发|Bratislava|城堡最多的国家之一。",
		"匈牙利|Hungary|布达佩斯|Budapest|多瑙河上的明珠。",
		"斯洛文尼亚|Slovenia|卢布尔雅那|Ljubljana|布莱德湖的小岛教堂。",
		"克罗地亚|Croatia|萨格勒布|Zagreb|十六湖国家公园。",
		"波斯尼亚和黑塞哥维那|Bosnia and Herzegovina|萨拉热窝|Sarajevo|莫斯塔尔古桥。",
		"塞尔维亚|Serbia|贝尔格莱德|Belgrade|两河交汇的白色之城。",
		"黑山|Montenegro|波德戈里察|Podgorica|科托尔湾的古城。",
		"北马其顿|North Macedonia|斯科普里|Skopje|奥赫里德湖畔的教堂。",
		"阿尔巴尼亚|Albania|地拉那|Tirana|千窗之城培拉特。",
		"希腊|Greece|雅典|Athens|帕特农神庙与爱琴海。",
		"保加利亚|Bulgaria|索非亚|Sofia|玫瑰谷与酸奶。",
		"罗马尼亚|Romania|布加勒斯特|Bucharest|吸血鬼传说的城堡。",
		"摩尔多瓦|Moldova|基希讷乌|Chisinau|地下酒窖长达百公里。",
		"乌克兰|Ukraine|基辅|Kyiv|向日葵盛开的黑土地。",
		"白俄罗斯|Belarus|明斯克|Minsk|森林与湖泊之国。",
		"俄罗斯|Russia|莫斯科|Moscow|红场与套娃。",
		"伊朗|Iran|德黑兰|Tehran|波斯地毯与清真寺。",
		"伊拉克|Iraq|巴格达|Baghdad|美索不达米亚文明的摇篮。",
		"叙利亚|Syria|大马士革|Damascus|世界最古老的城市之一。",
		"黎巴嫩|Lebanon|贝鲁特|Beirut|雪松之国。",
		"沙特阿拉伯|Saudi Arabia|利雅得|Riyadh|沙漠与石油。",
		"以色列|Israel|耶路撒冷|Jerusalem|在死海里浮起来。",
		"约旦|Jordan|安曼|Amman|玫瑰色古城佩特拉。",
		"阿联酋|United Arab Emirates|阿布扎比|Abu Dhabi|世界最高的塔。",
		"哈萨克斯坦|Kazakhstan|阿斯塔纳|Astana|火箭从草原飞向太空。",
		"卡塔尔|Qatar|多哈|Doha|沙漠中的未来都市。",
		"格鲁吉亚|Georgia|第比利斯|Tbilisi|葡萄酒的发源地。",
		"阿曼|Oman|马斯喀特|Muscat|乳香飘香的国度。",
		"天国|Heaven|||云端之上，安详的地方。",
		"地狱|Hell|||炽热的地底深渊。",
		"宇宙飞船|Spaceship|||被外星人带上了飞船！",
		"办公室|Office|||挖着挖着，竟然来到了公司。",
		"龙宫|Ryugu Palace|||海底的宫殿，乙姬在等你。",
		"地底王国|Underground Kingdom|||地心深处的神秘王国。",
		"亚特兰蒂斯|Atlantis|||沉入海底的传说之城。",
		"黄金国|El Dorado|||遍地黄金的传说之国。",
		"姆大陆|Mu|||消失在太平洋的古老大陆。",
		"51区|Area 51|||戒备森严的神秘基地。"
	};

	/// <summary>
	/// Each entry splits on '|' into five fields, picked here by number: 0 and 1 are the two names,
	/// 2 and 3 the two capitals, and 4 the memo. Entries written with '|||', such as the South
	/// Pole, give empty strings for the capital fields. The places table is static and is
	/// initialised before any instance exists, so these initializers can read it.
	/// </summary>
	public string[] stringListCountryJp = Column(0);
	public string[] stringListCountryEn = Column(1);
	public string[,] stringGoalCountryJp = Lines(0);
	public string[,] stringGoalCountryEn = Lines(1);
	public string[] stringGoalCapitalJp = Column(2);
	public string[] stringGoalCapitalEn = Column(3);
	public string[] stringGoalMemo = Column(4);
	/// <summary>
	/// Only indexes below 217, the real places, get a photo name, from "goal_000" to "goal_216".
	/// Every special entry gets an empty string.
	/// </summary>
	public string[] stringGoalPhoto = Names("goal_", 217);
	/// <summary>
	/// Every index below 227 gets a name such as "000_goal" or "217_goal". The Play level in this
	/// document names its goal colliders from the first 217 of these.
	/// </summary>
	public string[] stringGoalCollider = Names("", 227, "_goal");

	// 日誌のエリア別リスト
	public int[] listGoalAreaAsia = Area(0, 43);
	/// <summary>
	/// Every list is padded with -1 to 58 slots. Europe's 160 to 216 is the longest at 57, so every
	/// list here ends with at least one -1. With exactly two arguments, C# picks the (from, to)
	/// overload over the params one, so Area(45, 48) yields 45, 46, 47, 48.
	/// </summary>
	public int[] listGoalAreaPacific = Area(45, 48);
	public int[] listGoalAreaNorthAmerica = Area(50, 72);
	public int[] listGoalAreaSouthAmerica = Area(73, 85);
	public int[] listGoalAreaOceania = Area(86, 102);
	public int[] listGoalAreaAfrica = Area(104, 159);
	public int[] listGoalAreaEurope = Area(160, 216);
	/// <summary>
	/// The indexes the ranges above skip (44, 49, 103) plus all ten entries from 217 on. With more
	/// than two arguments this call goes to the params overload, which keeps exactly these ids.
	/// </summary>
	public int[] listGoalAreaSpecial = Area(44, 49, 103, 217, 218, 219, 220, 221, 222, 223, 224, 225, 226);

	// ラッキースポット(0から順に、全部行ったら次のランク)
	public int listLuckyspot0 = 82;
	/// <summary>
	/// Each rank is a list of place indexes. Rank 0 is the single index 82, and rank 5 is every
	/// real place from 0 to 216.
	/// </summary>
	public int[] listLuckyspot1 = { 21, 50, 162, 86, 104 };
	public int[] listLuckyspot2 = { 0, 12, 73, 160, 164, 165, 53, 152 };
	public int[] listLuckyspot3 = { 8, 9, 22, 51, 75, 87, 120, 163, 170, 198, 204, 209 };
	public int[] listLuckyspot4 = { 1, 3, 6, 7, 15, 17, 47, 61, 74, 78, 89, 108, 116, 155, 166, 167, 178, 180, 182, 187, 205, 210 };
	public int[] listLuckyspot5 = Enumerable.Range(0, 217).ToArray();

	// アイテム: 種類, 得点, 層(getLayerPos), カルマ
	public int[,] itemData = {
		{ 0, 500, 5, 0 }, { 1, 800, 5, 1 }, { 2, 1200, 5, 0 },
		{ 3, 0, 0, 0 }, { 4, 0, 0, 0 }, { 5, 0, 0, 0 }, { 6, 0, 0, 0 }, { 7, 0, 0, 0 },
		{ 8, 0, 5, 0 }, { 9, 0, 1, 0 }, { 10, 0, 3, 0 }, { 11, 0, 2, -1 },
		{ 12, 1000, 5, 0 }, { 13, 700, 5, 0 }, { 14, 3000, 4, 1 }, { 15, 2000, 4, 0 },
		{ 16, 2000, 4, 0 }, { 17, 2000, 4, 0 }, { 18, 1500, 3, 1 }, { 19, 1000, 3, 0 },
		{ 20, 800, 3, 0 }, { 21, 1500, 3, 1 }, { 22, 600, 5, 0 }, { 23, 900, 5, 1 },
		{ 24, 1200, 4, 1 }, { 25, 5000, 2, -1 }, { 26, 2500, 2, 0 }, { 27, 3000, 2, -1 },
		{ 28, 1800, 3, -1 }, { 29, 1600, 3, 0 }, { 30, 1000, 5, 1 }, { 31, 4000, 2, -1 },
		{ 32, 2500, 1, 0 }, { 33, 4500, 1, -1 }, { 34, 2200, 1, 0 }, { 35, 3500, 1, 0 },
		{ 36, 0, 0, 0 }, { 37, 0, 0, 0 }, { 38, 0, 0, 0 }, { 39, 0, 0, 0 }, { 40, 0, 0, 0 }, { 41, 0, 0, 0 }
	};
	/// <summary>
	/// Names by item kind, in the order of itemData's first column, whose rows 0 to 41 hold kinds 0
	/// to 41. The rows of itemAreaData below pick treasure kinds out of this same numbering.
	/// </summary>
	public string[] stringItemNameJp = {
		"化石", "古钱币", "恐龙蛋", "饭团", "便当", "拉面", "面包", "苹果",
		"地底王国之门", "宇宙飞船", "玉匣", "半鱼人",
		"金块", "银块", "钻石", "红宝石", "蓝宝石", "绿宝石", "珍珠", "水晶",
		"琥珀", "翡翠", "古陶器", "铜镜", "勾玉", "王冠", "金字塔之石", "黄金面具",
		"古剑", "古盾", "藏宝图", "海盗的宝箱", "陨石", "外星人的遗物", "猫眼石", "石油",
		"僵尸药", "乌龟壳", "超级铲子", "涡轮钻头", "半人马之靴", "反转镜"
	};
	// getAreaPos の6エリアで出る宝物
	public int[,] itemAreaData = {
		{ 25, 27, 31, 33, 14 },
		{ 12, 13, 22, 23, 30 },
		{ 15, 16, 17, 18, 19 },
		{ 26, 28, 29, 20, 21 },
		{ 32, 34, 35, 24, 14 },
		{ 12, 18, 21, 22, 30 }
	};

	// ゴール背景色 (goal_bg_num)
	public float[,] goalBgColor = {
		{ 0.20f, 0.67f, 1.00f }, { 0.96f, 0.78f, 0.45f }, { 0.25f, 0.25f, 0.30f }, { 0.98f, 0.85f, 0.60f },
		{ 0.10f, 0.40f, 0.60f }, { 0.85f, 0.70f, 0.20f }, { 0.55f, 0.75f, 0.95f }, { 0.95f, 0.95f, 1.00f },
		{ 0.40f, 0.05f, 0.05f }, { 0.45f, 0.30f, 0.20f }, { 0.30f, 0.55f, 0.50f }, { 0.60f, 0.80f, 1.00f },
		{ 0.00f, 0.55f, 0.80f }, { 0.40f, 0.80f, 0.90f }, { 0.80f, 0.80f, 0.80f }, { 0.85f, 0.95f, 1.00f },
		{ 0.20f, 0.30f, 0.70f }, { 0.40f, 0.75f, 0.35f }, { 0.05f, 0.05f, 0.15f }
	};

	// 実況メッセージ (0-8 地層, 9 順調, 10-12 空気, 13 満腹, 14-15 空腹, 16 得点, 17 食事, 18 空気回復)
	public string[,] stringLiveMes = {
		{ "开始挖啦！", "地表附近，土很软。", "加油，目标是地球的另一边！", "先从地壳开始吧。" },
		{ "进入了地壳。", "岩石越来越硬了。", "这里有化石吗？", "继续往下挖！" },
		{ "到了上地幔。", "感觉有点热了。", "小心岩浆哦。", "地下水在流动。" },
		{ "地幔深处。", "好热好热！", "岩浆就在附近！", "石头都变软了。" },
		{ "进入了下地幔。", "压力好大啊。", "热得冒汗了。", "坚持住！" },
		{ "接近外核了。", "液态的铁在流动。", "地磁的源头就在这里。", "温度超过四千度！" },
		{ "外核之中。", "铲子要融化了！", "快点通过吧。", "好像在游泳。" },
		{ "接近内核了！", "地球的中心就在眼前。", "小心别撞上地核！", "这里比太阳表面还热。" },
		{ "地核！危险！", "快转弯！", "要被烤焦了！", "地球的正中心！" },
		{ "进展顺利！", "状态很好！", "就这样继续挖！", "好快的速度！" },
		{ "空气满满！", "呼吸很顺畅。", "空气补充完毕！", "精神百倍！" },
		{ "空气剩一半了。", "要注意空气哦。", "找找空气吧。", "有点喘不过气。" },
		{ "空气快没了！", "好难受…", "快找空气！", "要窒息了！" },
		{ "肚子饱饱的！", "再也吃不下了！", "食物满满！", "元气满满！" },
		{ "肚子饿了一半。", "有点饿了。", "找点吃的吧。", "肚子咕咕叫。" },
		{ "饿得不行了！", "快找食物！", "没力气了…", "要饿晕了！" },
		{ "", "", "", "" },
		{ "好吃！", "吃饱了！", "真美味！", "恢复体力了！" },
		{ "找到空气了！", "呼～活过来了。", "补充了空气！", "新鲜的空气！" }
	};

	// 国データの列
	private static string[] Column(int k) {
		string[] r = new string[places.Length];
		// The entry is split again for every call. An entry with fewer than k+1 fields throws
		// IndexOutOfRangeException here.
		for (int i = 0; i < places.Length; i++) r[i] = places[i].Split('|')[k];
		return r;
	}
	// ゴール画面の2行 (2行目はなし)
	private static string[,] Lines(int k) {
		string[,] r = new string[places.Length, 2];
		// Row i always pairs field k of entry i with an empty second line.
		for (int i = 0; i < places.Length; i++) { r[i, 0] = places[i].Split('|')[k]; r[i, 1] = ""; }
		return r;
	}
	// 000からの番号付き名前 (番号のないところは空)
	private static string[] Names(string head, int count, string tail = "") {
		string[] r = new string[places.Length];
		// i.ToString("000") pads to three digits, so Names("goal_", 217) gives "goal_007" at index
		// 7 and "" from 217 on. The result is always places.Length long, whatever count is.
		for (int i = 0; i < places.Length; i++) r[i] = i < count ? head + i.ToString("000") + tail : "";
		return r;
	}
	// エリアの国番号、-1で埋める
	private static int[] Area(params int[] list) {
		int[] r = new int[58];
		// Ids past the 58th are dropped without error, and every slot after the last id gets -1.
		for (int i = 0; i < r.Length; i++) r[i] = i < list.Length ? list[i] : -1;
		return r;
	}
	private static int[] Area(int from, int to) {
		// Both ends are inclusive, so Area(50, 72) gives 23 ids.
		return Area(Enumerable.Range(from, to - from + 1).ToArray());
	}

	public void LocaldataLoad() {
		// Keys are "cmn0" to "cmn10". A key never saved reads as 0, so a first run starts with an
		// all-zero record.
		for (int i = 0; i < localdata_cmn.Length; i++) localdata_cmn[i] = PlayerPrefs.GetInt("cmn" + i, 0);
		for (int i = 0; i < localdata_goal_cnt.Length; i++) {
			localdata_goal_cnt[i] = PlayerPrefs.GetInt("goal_cnt" + i, 0);
			localdata_goal_date[i] = PlayerPrefs.GetString("goal_date" + i, "");
		}
	}

	public void LocaldataSave() {
		// Writes every slot under the same keys LocaldataLoad reads, so the key names and array
		// sizes of the two methods must stay matched.
		for (int i = 0; i < localdata_cmn.Length; i++) PlayerPrefs.SetInt("cmn" + i, localdata_cmn[i]);
		for (int i = 0; i < localdata_goal_cnt.Length; i++) {
			PlayerPrefs.SetInt("goal_cnt" + i, localdata_goal_cnt[i]);
			PlayerPrefs.SetString("goal_date" + i, localdata_goal_date[i]);
		}
		// Writes the changed PlayerPrefs to storage now rather than when the application quits.
		PlayerPrefs.Save();
	}

	// サウンドは一度だけ読み込む
	private SoundManager Sound() {
		SoundManager sm = SoundManager.getInstance();
		// Initialises again whenever getInstance returns an object other than the cached one,
		// including the first call. Init receives the BGM names followed by the SE names, with the
		// empty SE placeholders removed.
		if (sm != sound_loaded) {
			sm.Init(null, stringBgm.Concat(stringSe).Where(s => s != "").ToArray(), false);
			sound_loaded = sm;
		}
		return sm;
	}

	// 同じBGMが鳴っていたら何もしない
	public void sndPlayBGM(int idx, bool loop) {
		// Only the index is compared, so asking for the playing track with a different loop flag
		// changes nothing.
		if (idx == bgm_now) return;
		bgm_now = idx;
		Sound().BgmPlay(stringBgm[idx], loop);
	}

	public void sndStopBGM() {
		Sound().BgmStop();
		// Resetting to -1 lets the next sndPlayBGM start any track, even the one just stopped.
		bgm_now = -1;
	}

	public void sndPlaySE(int idx) {
		Sound().SePlay(1, stringSe[idx]);
	}

	public Texture2D loadStreamingassetsImage(string path) {
		// Starts as a 0 by 0 texture, and LoadImage replaces its size and pixels with those of the
		// image bytes. When the file is absent, this empty texture is returned rather than null.
		Texture2D tex = new Texture2D(0, 0);
		string file = Path.Combine(Application.streamingAssetsPath, path);
		if (File.Exists(file)) tex.LoadImage(File.ReadAllBytes(file));
		return tex;
	}
}
