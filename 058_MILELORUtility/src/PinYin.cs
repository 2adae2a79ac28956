/*
 * Converts a string into a string of uppercase initial letters, one per Chinese character, and
 * passes plain ASCII through unchanged. GetFirstLetter looks at the first byte of each character's
 * Encoding.Default bytes to pick a path. Low bytes are copied as they are. A middle band is sorted
 * by culture-aware comparison against boundary characters. Higher bytes are looked up in two
 * parallel strings. When that lookup fails, GetFirstLetter passes the single character to
 * GetCodstring, which re-encodes text to code page 936 and maps each two-byte code to a letter by
 * numeric range.
 */
using System;
using System.Text;

namespace MILELOR.Utility
{
    /// <summary>
    /// Has no fields, only static methods, so each call works from its argument alone and the
    /// methods can be called in any order.
    /// </summary>
    public class PinYin
    {
        /// <summary>
        /// Builds the result one input character at a time; an empty string returns an empty
        /// result, and a null argument throws at hz.Length.
        /// </summary>
        public static string GetFirstLetter(string hz)
        {
            // Letter table read in step with the GB2312 string below: the letter at position n
            // here is the one emitted for the character at position n there, so both strings must
            // keep the same order and length whenever either is edited.
            string firstLetters = "QBCJWGNSPGCGNESYPBTYYZDXYKYGTD" +
                   "JNNJQMBSGZSCYJSYYQPGKBZGYCYWJKGKLJSWKPJQHYTWDDZLSGMRYPYWWCCKZNK" +
                   "YDGTTNGJEYKKZYTCJNMCYLQLYPYQFQRPZSLWBTGKJFYXJWZLTBNCXJJJJZXDTTS" +
                   "QZYCDXXHGCKBPHFFSSWYBGMXLPBYLLLHLXSPZMYJHSOJNGHDZQYKLGJHSGQZHXQG" +
                   "KEZZWYSCSCJXYEYXADZPMDSSMZJZQJYZCDJZWQJBDZBXGZNZCPWHKXHQKMWFBPBY" +
                   "DTJZZKQHYLYGXFPTYJYYZPSZLFCHMQSHGMXXSXJJSDCSBBQBEFSJYHWWGZKPYLQBG" +
                   "LDLCCTNMAYDDKSSNGYCSGXLYZAYBNPTSDKDYLHGYMYLCXPYCJNDQJWXQXFYYFJLEJ" +
                   "BZRXCCQWQQSBNKYMGPLBMJRQCFLNYMYQMSQTRBCJTHZTQFRXQHXMJJCJLXQGJMSHZ" +
                   "KBSWYEMYLTXFSYDSGLYCJQXSJNQBSCTYHBFTDCYZDJWYGHQFRXWCKQKXEBPTLPXJZ" +
                   "SRMEBWHJLBJSLYYSMDXLCLQKXLHXJRZJMFQHXHWYWSBHTRXXGLHQHFNMNYKLDYXZ" +
                   "PWLGGTMTCFPAJJZYLJTYANJGBJPLQGDZYQYAXBKYSECJSZNSLYZHZXLZCGHPXZHZ" +
                   "NYTDSBCJKDLZAYFMYDLEBBGQYZKXGLDNDNYSKJSHDLYXBCGHXYPKDJMMZNGMMCLG" +
                   "WZSZXZJFZNMLZZTHCSYDBDLLSCDDNLKJYKJSYCJLKOHQASDKNHCSGANHDAASHTCP" +
                   "LCPQYBSDMPJLPCJOQLCDHJJYSPRCHNWJNLHLYYQYYWZPTCZGWWMZFFJQQQQYXACL" +
                   "BHKDJXDGMMYDJXZLLSYGXGKJRYWZWYCLZMSSJZLDBYDCFCXYHLXCHYZJQSFQAGMNY" +
                   "XPFRKSSBJLYXYSYGLNSCMHCWWMNZJJLXXHCHSYDSTTXRYCYXBYHCSMXJSZNPWGPX" +
                   "XTAYBGAJCXLYSDCCWZOCWKCCSBNHCPDYZNFCYYTYCKXKYBSQKKYTQQXFCWCHCYKE" +
                   "LZQBSQYJQCCLMTHSYWHMKTLKJLYCXWHEQQHTQHZPQSQSCFYMMDMGBWHWLGSSLYSD" +
                   "LMLXPTHMJHWLJZYHZJXHTXJLHXRSWLWZJCBXMHZQXSDZPMGFCSGLSXYMJSHXPJXWM" +
                   "YQKSMYPLRTHBXFTPMHYXLCHLHLZYLXGSSSSTCLSLDCLRPBHZHXYYFHBBGDMYCNQQ" +
                   "WLQHJJZYWJZYEJJDHPBLQXTQKWHLCHQXAGTLXLJXMSLXHTZKZJECXJCJNMFBYCSF" +
                   "YWYBJZGNYSDZSQYRSLJPCLPWXSDWEJBJCBCNAYTWGMPAPCLYQPCLZXSBNMSGGFNZJ" +
                   "JBZSFZYNDXHPLQKZCZWALSBCCJXJYZGWKYPSGXFZFCDKHJGXDLQFSGDSLQWZKXTMH" +
                   "SBGZMJZRGLYJBPMLMSXLZJQQHZYJCZYDJWBMJKLDDPMJEGXYHYLXHLQYQHKYCWCJM" +
                   "YYXNATJHYCCXZPCQLBZWWYTWBQCMLPMYRJCCCXFPZNZZLJPLXXYZTZLGDLDCKLYRZ" +
                   "ZGQTGJHHHJLJAXFGFJZSLCFDQZLCLGJDJCSNCLLJPJQDCCLCJXMYZFTSXGCGSBRZX" +
                   "JQQCTZHGYQTJQQLZXJYLYLBCYAMCSTYLPDJBYREGKLZYZHLYSZQLZNWCZCLLWJQJJ" +
                   "JKDGJZOLBBZPPGLGHTGZXYGHZMYCNQSYCYHBHGXKAMTXYXNBSKYZZGJZLQJDFCJXD" +
                   "YGJQJJPMGWGJJJPKQSBGBMMCJSSCLPQPDXCDYYKYFCJDDYYGYWRHJRTGZNYQLDKLJ" +
                   "SZZGZQZJGDYKSHPZMTLCPWNJAFYZDJCNMWESCYGLBTZCGMSSLLYXQSXSBSJSBBSGG" +
                   "HFJLWPMZJNLYYWDQSHZXTYYWHMCYHYWDBXBTLMSYYYFSXJCSDXXLHJHFSSXZQHFZM" +
                   "ZCZTQCXZXRTTDJHNNYZQQMNQDMMGYYDXMJGDHCDYZBFFALLZTDLTFXMXQZDNGWQD" +
                   "BDCZJDXBZGSQQDDJCMBKZFFXMKDMDSYYSZCMLJDSYNSPRSKMKMPCKLGDBQTFZSWTF" +
                   "GGLYPLLJZHGJJGYPZLTCSMCNBTJBQFKTHBYZGKPBBYMTTSSXTBNPDKLEYCJNYCDYK" +
                   "ZDDHQHSDZSCTARLLTKZLGECLLKJLQJAQNBDKKGHPJTZQKSECSHALQFMMGJNLYJBB" +
                   "TMLYZXDCJPLDLPCQDHZYCBZSCZBZMSLJFLKRZJSNFRGJHXPDHYJYBZGDLQCSEZGX" +
                   "LBLGYXTWMABCHECMWYJYZLLJJYHLGBDJLSLYGKDZPZXJYYZLWCXSZFGWYYDLYHCL" +
                   "JSCMBJHBLYZLYCBLYDPDQYSXQZBYTDKYXJYYCNRJMDJGKLCLJBCTBJDDBBLBLCZQR" +
                   "PXJCGLZCSHLTOLJNMDDDLNGKAQHQHJGYKHEZNMSHRPHQQJCHGMFPRXHJGDYCHGHLY" +
                   "RZQLCYQJNZSQTKQJYMSZSWLCFQQQXYFGGYPTQWLMCRNFKKFSYYLQBMQAMMMYXCTPS" +
                   "HCPTXXZZSMPHPSHMCLMLDQFYQXSZYJDJJZZHQPDSZGLSTJBCKBXYQZJSGPSXQZQZR" +
                   "QTBDKYXZKHHGFLBCSMDLDGDZDBLZYYCXNNCSYBZBFGLZZXSWMSCCMQNJQSBDQSJTX" +
                   "XMBLTXZCLZSHZCXRQJGJYLXZFJPHYMZQQYDFQJJLZZNZJCDGZYGCTXMZYSCTLKPHT" +
                   "XHTLBJXJLXSCDQXCBBTJFQZFSLTJBTKQBXXJJLJCHCZDBZJDCZJDCPRNPQCJPFCZL" +
                   "CLZXZDMXMPHJSGZGSZZQJYLWTJPFSYASMCJBTZKYCWMYTCSJJLJCQLWZMALBXYFB" +
                   "PNLSFHTGJWEJJXXGLLJSTGSHJQLZFKCGNNDSZFDEQFHBSAQTGLLBXMMYGSZLDYDQM" +
                   "JJRGBJTKGDHGKBLQKBDMBYLXWCXYTTYBKMRTJZXQJBHLMHMJJZMQASLDCYXYQDLQC" +
                   "AFYWYXQHZ";


            // Character list searched with IndexOf on the high-byte path; only a character's
            // position matters, since that position is used as the index into firstLetters.
            string GB2312 = "七八亍丌兀丐廿卅丕亘丞鬲孬噩丨禺丿匕乇夭爻卮氐囟胤馗毓睾鼗丶亟鼐乜乩亓芈孛啬嘏仄厍厝厣厥厮靥赝匚叵匦匮匾赜卦卣刂刈刎刭刳刿剀剌剞剡剜蒯剽劂劁劐劓冂罔亻仃仉仂仨仡仫仞伛仳伢佤仵伥伧伉伫佞佧攸佚佝佟佗伲伽佶佴侑侉侃侏佾佻侪佼侬侔俦俨俪俅俚俣俜俑俟俸倩偌俳倬倏倮倭俾倜倌倥倨偾偃偕偈偎偬偻傥傧傩傺僖儆僭僬僦僮儇儋仝氽佘佥俎龠汆籴兮巽黉馘冁夔勹匍訇匐凫夙兕亠兖亳衮袤亵脔裒禀嬴蠃羸冫冱冽冼凇冖冢冥讠讦讧讪讴讵讷诂诃诋诏诎诒诓诔诖诘诙诜诟诠诤诨诩诮诰诳诶诹诼诿谀谂谄谇谌谏谑谒谔谕谖谙谛谘谝谟谠谡谥谧谪谫谮谯谲谳谵谶卩卺阝阢阡阱阪阽阼陂陉陔陟陧陬陲陴隈隍隗隰邗邛邝邙邬邡邴邳邶邺邸邰郏郅邾郐郄郇郓郦郢郜郗郛郫郯郾鄄鄢鄞鄣鄱鄯鄹酃酆刍奂劢劬劭劾哿勐勖勰叟燮矍廴凵凼鬯厶弁畚巯坌垩垡塾墼壅壑圩圬圪圳圹圮圯坜圻坂坩垅坫垆坼坻坨坭坶坳垭垤垌垲埏垧垴垓垠埕埘埚埙埒垸埴埯埸埤埝堋堍埽埭堀堞堙塄堠塥塬墁墉墚墀馨鼙懿艹艽艿芏芊芨芄芎芑芗芙芫芸芾芰苈苊苣芘芷芮苋苌苁芩芴芡芪芟苄苎芤苡茉苷苤茏茇苜苴苒苘茌苻苓茑茚茆茔茕苠苕茜荑荛荜茈莒茼茴茱莛荞茯荏荇荃荟荀茗荠茭茺茳荦荥荨茛荩荬荪荭荮莰荸莳莴莠莪莓莜莅荼莶莩荽莸荻莘莞莨莺莼菁萁菥菘堇萘萋菝菽菖萜萸萑萆菔菟萏萃菸菹菪菅菀萦菰菡葜葑葚葙葳蒇蒈葺蒉葸萼葆葩葶蒌蒎萱葭蓁蓍蓐蓦蒽蓓蓊蒿蒺蓠蒡蒹蒴蒗蓥蓣蔌甍蔸蓰蔹蔟蔺蕖蔻蓿蓼蕙蕈蕨蕤蕞蕺瞢蕃蕲蕻薤薨薇薏蕹薮薜薅薹薷薰藓藁藜藿蘧蘅蘩蘖蘼廾弈夼奁耷奕奚奘匏尢尥尬尴扌扪抟抻拊拚拗拮挢拶挹捋捃掭揶捱捺掎掴捭掬掊捩掮掼揲揸揠揿揄揞揎摒揆掾摅摁搋搛搠搌搦搡摞撄摭撖摺撷撸撙撺擀擐擗擤擢攉攥攮弋忒甙弑卟叱叽叩叨叻吒吖吆呋呒呓呔呖呃吡呗呙吣吲咂咔呷呱呤咚咛咄呶呦咝哐咭哂咴哒咧咦哓哔呲咣哕咻咿哌哙哚哜咩咪咤哝哏哞唛哧唠哽唔哳唢唣唏唑唧唪啧喏喵啉啭啁啕唿啐唼唷啖啵啶啷唳唰啜喋嗒喃喱喹喈喁喟啾嗖喑啻嗟喽喾喔喙嗪嗷嗉嘟嗑嗫嗬嗔嗦嗝嗄嗯嗥嗲嗳嗌嗍嗨嗵嗤辔嘞嘈嘌嘁嘤嘣嗾嘀嘧嘭噘嘹噗嘬噍噢噙噜噌噔嚆噤噱噫噻噼嚅嚓嚯囔囗囝囡囵囫囹囿圄圊圉圜帏帙帔帑帱帻帼帷幄幔幛幞幡岌屺岍岐岖岈岘岙岑岚岜岵岢岽岬岫岱岣峁岷峄峒峤峋峥崂崃崧崦崮崤崞崆崛嵘崾崴崽嵬嵛嵯嵝嵫嵋嵊嵩嵴嶂嶙嶝豳嶷巅彳彷徂徇徉後徕徙徜徨徭徵徼衢彡犭犰犴犷犸狃狁狎狍狒狨狯狩狲狴狷猁狳猃狺狻猗猓猡猊猞猝猕猢猹猥猬猸猱獐獍獗獠獬獯獾舛夥飧夤夂饣饧饨饩饪饫饬饴饷饽馀馄馇馊馍馐馑馓馔馕庀庑庋庖庥庠庹庵庾庳赓廒廑廛廨廪膺忄忉忖忏怃忮怄忡忤忾怅怆忪忭忸怙怵怦怛怏怍怩怫怊怿怡恸恹恻恺恂恪恽悖悚悭悝悃悒悌悛惬悻悱惝惘惆惚悴愠愦愕愣惴愀愎愫慊慵憬憔憧憷懔懵忝隳闩闫闱闳闵闶闼闾阃阄阆阈阊阋阌阍阏阒阕阖阗阙阚丬爿戕氵汔汜汊沣沅沐沔沌汨汩汴汶沆沩泐泔沭泷泸泱泗沲泠泖泺泫泮沱泓泯泾洹洧洌浃浈洇洄洙洎洫浍洮洵洚浏浒浔洳涑浯涞涠浞涓涔浜浠浼浣渚淇淅淞渎涿淠渑淦淝淙渖涫渌涮渫湮湎湫溲湟溆湓湔渲渥湄滟溱溘滠漭滢溥溧溽溻溷滗溴滏溏滂溟潢潆潇漤漕滹漯漶潋潴漪漉漩澉澍澌潸潲潼潺濑濉澧澹澶濂濡濮濞濠濯瀚瀣瀛瀹瀵灏灞宀宄宕宓宥宸甯骞搴寤寮褰寰蹇謇辶迓迕迥迮迤迩迦迳迨逅逄逋逦逑逍逖逡逵逶逭逯遄遑遒遐遨遘遢遛暹遴遽邂邈邃邋彐彗彖彘尻咫屐屙孱屣屦羼弪弩弭艴弼鬻屮妁妃妍妩妪妣妗姊妫妞妤姒妲妯姗妾娅娆姝娈姣姘姹娌娉娲娴娑娣娓婀婧婊婕娼婢婵胬媪媛婷婺媾嫫媲嫒嫔媸嫠嫣嫱嫖嫦嫘嫜嬉嬗嬖嬲嬷孀尕尜孚孥孳孑孓孢驵驷驸驺驿驽骀骁骅骈骊骐骒骓骖骘骛骜骝骟骠骢骣骥骧纟纡纣纥纨纩纭纰纾绀绁绂绉绋绌绐绔绗绛绠绡绨绫绮绯绱绲缍绶绺绻绾缁缂缃缇缈缋缌缏缑缒缗缙缜缛缟缡缢缣缤缥缦缧缪缫缬缭缯缰缱缲缳缵幺畿巛甾邕玎玑玮玢玟珏珂珑玷玳珀珉珈珥珙顼琊珩珧珞玺珲琏琪瑛琦琥琨琰琮琬琛琚瑁瑜瑗瑕瑙瑷瑭瑾璜璎璀璁璇璋璞璨璩璐璧瓒璺韪韫韬杌杓杞杈杩枥枇杪杳枘枧杵枨枞枭枋杷杼柰栉柘栊柩枰栌柙枵柚枳柝栀柃枸柢栎柁柽栲栳桠桡桎桢桄桤梃栝桕桦桁桧桀栾桊桉栩梵梏桴桷梓桫棂楮棼椟椠棹椤棰椋椁楗棣椐楱椹楠楂楝榄楫榀榘楸椴槌榇榈槎榉楦楣楹榛榧榻榫榭槔榱槁槊槟榕槠榍槿樯槭樗樘橥槲橄樾檠橐橛樵檎橹樽樨橘橼檑檐檩檗檫猷獒殁殂殇殄殒殓殍殚殛殡殪轫轭轱轲轳轵轶轸轷轹轺轼轾辁辂辄辇辋辍辎辏辘辚軎戋戗戛戟戢戡戥戤戬臧瓯瓴瓿甏甑甓攴旮旯旰昊昙杲昃昕昀炅曷昝昴昱昶昵耆晟晔晁晏晖晡晗晷暄暌暧暝暾曛曜曦曩贲贳贶贻贽赀赅赆赈赉赇赍赕赙觇觊觋觌觎觏觐觑牮犟牝牦牯牾牿犄犋犍犏犒挈挲掰搿擘耄毪毳毽毵毹氅氇氆氍氕氘氙氚氡氩氤氪氲攵敕敫牍牒牖爰虢刖肟肜肓肼朊肽肱肫肭肴肷胧胨胩胪胛胂胄胙胍胗朐胝胫胱胴胭脍脎胲胼朕脒豚脶脞脬脘脲腈腌腓腴腙腚腱腠腩腼腽腭腧塍媵膈膂膑滕膣膪臌朦臊膻臁膦欤欷欹歃歆歙飑飒飓飕飙飚殳彀毂觳斐齑斓於旆旄旃旌旎旒旖炀炜炖炝炻烀炷炫炱烨烊焐焓焖焯焱煳煜煨煅煲煊煸煺熘熳熵熨熠燠燔燧燹爝爨灬焘煦熹戾戽扃扈扉礻祀祆祉祛祜祓祚祢祗祠祯祧祺禅禊禚禧禳忑忐怼恝恚恧恁恙恣悫愆愍慝憩憝懋懑戆肀聿沓泶淼矶矸砀砉砗砘砑斫砭砜砝砹砺砻砟砼砥砬砣砩硎硭硖硗砦硐硇硌硪碛碓碚碇碜碡碣碲碹碥磔磙磉磬磲礅磴礓礤礞礴龛黹黻黼盱眄眍盹眇眈眚眢眙眭眦眵眸睐睑睇睃睚睨睢睥睿瞍睽瞀瞌瞑瞟瞠瞰瞵瞽町畀畎畋畈畛畲畹疃罘罡罟詈罨罴罱罹羁罾盍盥蠲钅钆钇钋钊钌钍钏钐钔钗钕钚钛钜钣钤钫钪钭钬钯钰钲钴钶钷钸钹钺钼钽钿铄铈铉铊铋铌铍铎铐铑铒铕铖铗铙铘铛铞铟铠铢铤铥铧铨铪铩铫铮铯铳铴铵铷铹铼铽铿锃锂锆锇锉锊锍锎锏锒锓锔锕锖锘锛锝锞锟锢锪锫锩锬锱锲锴锶锷锸锼锾锿镂锵镄镅镆镉镌镎镏镒镓镔镖镗镘镙镛镞镟镝镡镢镤镥镦镧镨镩镪镫镬镯镱镲镳锺矧矬雉秕秭秣秫稆嵇稃稂稞稔稹稷穑黏馥穰皈皎皓皙皤瓞瓠甬鸠鸢鸨鸩鸪鸫鸬鸲鸱鸶鸸鸷鸹鸺鸾鹁鹂鹄鹆鹇鹈鹉鹋鹌鹎鹑鹕鹗鹚鹛鹜鹞鹣鹦鹧鹨鹩鹪鹫鹬鹱鹭鹳疒疔疖疠疝疬疣疳疴疸痄疱疰痃痂痖痍痣痨痦痤痫痧瘃痱痼痿瘐瘀瘅瘌瘗瘊瘥瘘瘕瘙瘛瘼瘢瘠癀瘭瘰瘿瘵癃瘾瘳癍癞癔癜癖癫癯翊竦穸穹窀窆窈窕窦窠窬窨窭窳衤衩衲衽衿袂裆袷袼裉裢裎裣裥裱褚裼裨裾裰褡褙褓褛褊褴褫褶襁襦疋胥皲皴矜耒耔耖耜耠耢耥耦耧耩耨耱耋耵聃聆聍聒聩聱覃顸颀颃颉颌颍颏颔颚颛颞颟颡颢颥颦虍虔虬虮虿虺虼虻蚨蚍蚋蚬蚝蚧蚣蚪蚓蚩蚶蛄蚵蛎蚰蚺蚱蚯蛉蛏蚴蛩蛱蛲蛭蛳蛐蜓蛞蛴蛟蛘蛑蜃蜇蛸蜈蜊蜍蜉蜣蜻蜞蜥蜮蜚蜾蝈蜴蜱蜩蜷蜿螂蜢蝽蝾蝻蝠蝰蝌蝮螋蝓蝣蝼蝤蝙蝥螓螯螨蟒蟆螈螅螭螗螃螫蟥螬螵螳蟋蟓螽蟑蟀蟊蟛蟪蟠蟮蠖蠓蟾蠊蠛蠡蠹蠼缶罂罄罅舐竺竽笈笃笄笕笊笫笏筇笸笪笙笮笱笠笥笤笳笾笞筘筚筅筵筌筝筠筮筻筢筲筱箐箦箧箸箬箝箨箅箪箜箢箫箴篑篁篌篝篚篥篦篪簌篾篼簏簖簋簟簪簦簸籁籀臾舁舂舄臬衄舡舢舣舭舯舨舫舸舻舳舴舾艄艉艋艏艚艟艨衾袅袈裘裟襞羝羟羧羯羰羲籼敉粑粝粜粞粢粲粼粽糁糇糌糍糈糅糗糨艮暨羿翎翕翥翡翦翩翮翳糸絷綦綮繇纛麸麴赳趄趔趑趱赧赭豇豉酊酐酎酏酤酢酡酰酩酯酽酾酲酴酹醌醅醐醍醑醢醣醪醭醮醯醵醴醺豕鹾趸跫踅蹙蹩趵趿趼趺跄跖跗跚跞跎跏跛跆跬跷跸跣跹跻跤踉跽踔踝踟踬踮踣踯踺蹀踹踵踽踱蹉蹁蹂蹑蹒蹊蹰蹶蹼蹯蹴躅躏躔躐躜躞豸貂貊貅貘貔斛觖觞觚觜觥觫觯訾謦靓雩雳雯霆霁霈霏霎霪霭霰霾龀龃龅龆龇龈龉龊龌黾鼋鼍隹隼隽雎雒瞿雠銎銮鋈錾鍪鏊鎏鐾鑫鱿鲂鲅鲆鲇鲈稣鲋鲎鲐鲑鲒鲔鲕鲚鲛鲞鲟鲠鲡鲢鲣鲥鲦鲧鲨鲩鲫鲭鲮鲰鲱鲲鲳鲴鲵鲶鲷鲺鲻鲼鲽鳄鳅鳆鳇鳊鳋鳌鳍鳎鳏鳐鳓鳔鳕鳗鳘鳙鳜鳝鳟鳢靼鞅鞑鞒鞔鞯鞫鞣鞲鞴骱骰骷鹘骶骺骼髁髀髅髂髋髌髑魅魃魇魉魈魍魑飨餍餮饕饔髟髡髦髯髫髻髭髹鬈鬏鬓鬟鬣麽麾縻麂麇麈麋麒鏖麝麟黛黜黝黠黟黢黩黧黥黪黯鼢鼬鼯鼹鼷鼽鼾齄";



            // Grows with += for each character a branch handles; characters that no branch matches
            // add nothing, so the result can be shorter than the input.
            string result = "";
            byte[] bytes = new byte[2];
            // kk walks UTF-16 code units, and each one is encoded on its own, so a character made
            // of a surrogate pair is processed as two separate halves.
            for (int kk = 0; kk < hz.Length; kk++)
            {
                // Only the first encoded byte is examined to choose among the three branches
                // below; any further bytes are ignored.
                bytes = System.Text.Encoding.Default.GetBytes(hz[kk].ToString());
                // Any character whose first byte is below 176, including plain ASCII letters,
                // digits and punctuation, is copied through unchanged.
                if (bytes[0] < 176)
                {
                    result += hz[kk].ToString();
                }
                else if (bytes[0] >= 176 && bytes[0] <= 215)
                {
                    // The tests run from Z down to A. Each CompareTo >= 0 asks whether the
                    // character sorts at or after a boundary character under the current culture,
                    // so the first boundary it reaches decides the letter. A few characters are
                    // matched by equality ahead of the range tests that follow them, which gives
                    // them a fixed letter. If no test succeeds, nothing is appended for this
                    // character.
                    if (hz[kk].ToString() == "他")
                        result += "T";
                    else if (hz[kk].ToString().CompareTo("匝") >= 0)
                        result += "Z";
                    else if (hz[kk].ToString().CompareTo("压") >= 0)
                        result += "Y";
                    else if (hz[kk].ToString().CompareTo("昔") >= 0 || hz[kk].ToString().CompareTo("西") >= 0)
                        result += "X";
                    else if (hz[kk].ToString().CompareTo("哇") >= 0)
                        result += "W";
                    else if (hz[kk].ToString().CompareTo("塌") >= 0)
                        result += "T";
                    else if (hz[kk].ToString().CompareTo("撒") >= 0)
                        result += "S";
                    else if (hz[kk].ToString().CompareTo("然") >= 0)
                        result += "R";
                    else if (hz[kk].ToString().CompareTo("期") >= 0)
                        result += "Q";
                    else if (hz[kk].ToString().Equals("九"))
                        result += "J";
                    else if (hz[kk].ToString().Equals("七"))
                        result += "Q";
                    else if (hz[kk].ToString().Equals("八"))
                        result += "B";
                    else if (hz[kk].ToString().CompareTo("啪") >= 0)
                        result += "P";
                    else if (hz[kk].ToString().CompareTo("哦") >= 0)
                        result += "O";
                    else if (hz[kk].ToString().CompareTo("拿") >= 0)
                        result += "N";
                    else if (hz[kk].ToString().CompareTo("妈") >= 0)
                        result += "M";
                    else if (hz[kk].ToString().CompareTo("垃") >= 0)
                        result += "L";
                    else if (hz[kk].ToString().CompareTo("喀") >= 0)
                        result += "K";
                    else if (hz[kk].ToString().CompareTo("击") >= 0)
                        result += "J";
                    else if (hz[kk].ToString().CompareTo("哈") >= 0)
                        result += "H";
                    else if (hz[kk].ToString().CompareTo("噶") >= 0)
                        result += "G";
                    else if (hz[kk].ToString().CompareTo("发") >= 0)
                        result += "F";
                    else if (hz[kk].ToString().CompareTo("蛾") >= 0)
                        result += "E";
                    else if (hz[kk].ToString().CompareTo("搭") >= 0)
                        result += "D";
                    else if (hz[kk].ToString().CompareTo("擦") >= 0)
                        result += "C";
                    else if (hz[kk].ToString().CompareTo("芭") >= 0)
                        result += "B";
                    else if (hz[kk].ToString().CompareTo("啊") >= 0)
                        result += "A";
                }
                else if (bytes[0] >= 215)
                {
                    // Higher lead bytes take the table path, where the character's position in
                    // GB2312 selects one letter from firstLetters.
                    try
                    {
                        // If the character is absent, IndexOf returns -1 and Substring(-1, 1)
                        // throws ArgumentOutOfRangeException; a position past the end of
                        // firstLetters throws the same way, and both cases land in the catch
                        // below.
                        result += firstLetters.Substring(GB2312.IndexOf(hz[kk].ToString(), 0), 1);
                    }
                    catch
                    {
                        try
                        {
                            // Fallback for characters not found in the table. When
                            // Encoding.Default gives the same bytes as code page 936, a lead byte
                            // of 216 or more makes the key at least 216 * 256 = 55296, which is
                            // above every range in GetCodstring, so '?' is appended. If this call
                            // also throws, the character is skipped silently.
                            result += GetCodstring(hz[kk].ToString());
                        }
                        catch
                        {

                        }
                    }
                }
            }
            return result;
        }
        /// <summary> 
        /// 处理汉字和代码，分场合转换 
        /// </summary> 
        /// <param name="UnName"></param> 
        /// <returns></returns> 
        public static string GetCodstring(string UnName)
        {
            int i = 0;                //循环变量 
            ushort key = 0;            //ushort 保存一个16位数，因为一个字符是两个字节，必须保存 
            // Gets one output character per loop step: one for each single ASCII byte, or one for
            // each two-byte code.
            string ResultStr = string.Empty;

            // UTF-16 is the source encoding for the conversion below, and code page 936 is the
            // target whose two-byte codes the numeric ranges are compared against.
            System.Text.Encoding unicode = System.Text.Encoding.Unicode;
            System.Text.Encoding gb2312 = System.Text.Encoding.GetEncoding(936);

            // The UTF-16 bytes of the whole input, two per char; they are used only as input to
            // the conversion on the next line.
            byte[] unicodeBytes = unicode.GetBytes(UnName);
            // In code page 936, ASCII stays one byte and other characters become two bytes, which
            // is why the loop below advances by one or by two.
            byte[] asciiBytes = Encoding.Convert(unicode, gb2312, unicodeBytes);

            //析构并且判断语言是汉子还是英文或者数字

            while (i < asciiBytes.Length)        //小于这个字节数组的长度就执行, 
            {
                //判断是否是英文或者数字 

                if (asciiBytes[i] <= (byte)127) //小于等于127就是英文或者数字进入if  
                {
                    // The byte value is cast straight to char, so ASCII letters keep their case
                    // and digits and punctuation pass through as they are.
                    ResultStr += (char)asciiBytes[i];
                    i++;
                }
                else                //如果是汉字，则通过GB2312的编码来转换 
                {
                    // Combines the lead and trail bytes into one 16-bit code, high byte first. For
                    // example, bytes 200 and 100 give 200 * 256 + 100 = 51300, which falls in
                    // 50906–51386 and yields Q.
                    key = (ushort)(asciiBytes[i] * 256 + asciiBytes[i + 1]);

                    //精密匹配的结果 

                    if ((key >= 45217) && (key <= 45252))
                    {
                        // The ranges that follow are contiguous and ascending from 45217 to 55289,
                        // so every key in that span matches exactly one letter; no range produces
                        // I, U or V.
                        ResultStr += "A";
                    }
                    else if ((key >= 45253) && (key <= 45760))
                    {
                        ResultStr += "B";
                    }
                    else if ((key >= 45761) && (key <= 46317))
                    {
                        ResultStr += "C";
                    }
                    else if ((key >= 46318) && (key <= 46825))
                    {
                        ResultStr += "D";
                    }
                    else if ((key >= 46826) && (key <= 47009))
                    {
                        ResultStr += "E";
                    }
                    else if ((key >= 47010) && (key <= 47296))
                    {
                        ResultStr += "F";
                    }
                    else if ((key >= 47297) && (key <= 47613))
                    {
                        ResultStr += "G";
                    }
                    else if ((key >= 47614) && (key <= 48118))
                    {
                        ResultStr += "H";
                    }
                    else if ((key >= 48119) && (key <= 49061))
                    {
                        ResultStr += "J";
                    }
                    else if ((key >= 49062) && (key <= 49323))
                    {
                        ResultStr += "K";
                    }
                    else if ((key >= 49324) && (key <= 49895))
                    {
                        ResultStr += "L";
                    }
                    else if ((key >= 49896) && (key <= 50370))
                    {
                        ResultStr += "M";
                    }
                    else if ((key >= 50371) && (key <= 50613))
                    {
                        ResultStr += "N";
                    }
                    else if ((key >= 50614) && (key <= 50621))
                    {
                        // The O range holds only eight codes, 50614 through 50621.
                        ResultStr += "O";
                    }
                    else if ((key >= 50622) && (key <= 50905))
                    {
                        ResultStr += "P";
                    }
                    else if ((key >= 50906) && (key <= 51386))
                    {
                        ResultStr += "Q";
                    }
                    else if ((key >= 51387) && (key <= 51445))
                    {
                        ResultStr += "R";
                    }
                    else if ((key >= 51446) && (key <= 52217))
                    {
                        ResultStr += "S";
                    }
                    else if ((key >= 52218) && (key <= 52697))
                    {
                        ResultStr += "T";
                    }
                    else if ((key >= 52698) && (key <= 52979))
                    {
                        ResultStr += "W";
                    }
                    else if ((key >= 52980) && (key <= 53688))
                    {
                        ResultStr += "X";
                    }
                    else if ((key >= 53689) && (key <= 54480))
                    {
                        ResultStr += "Y";
                    }
                    else if ((key >= 54481) && (key <= 55289))
                    {
                        ResultStr += "Z";
                    }
                    else ResultStr += ("?");

                    // Keys below 45217 or above 55289 have already added '?' in the final else;
                    // either way, both bytes of this character are consumed together before the
                    // next step.
                    i = i + 2;
                }

            }

            // Letters, copied ASCII and '?' marks appear in the same order as their source
            // characters in the input.
            return (ResultStr);

        }
    }
}
