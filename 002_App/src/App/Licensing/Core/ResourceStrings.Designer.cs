namespace App.Licensing.Core {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal  class ResourceStrings {
        
        private static global::System.Resources.ResourceManager resourceManager;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal  ResourceStrings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager {
            get {
                if (object.ReferenceEquals(resourceManager, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TorviLor.Properties.Resources", typeof(ResourceStrings).Assembly);
                    resourceManager = temp;
                }
                return resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string LocalizedText001() {
            return Manager.GetString("_00009C908809020701066EC7BC4F8ACFCF6575A0", resourceCulture);
        }
        
        internal static string LocalizedText002() {
            return Manager.GetString("_014D0B9FDDB53438E618004B941F4281F0A262EA", resourceCulture);
        }
        
        internal static string LocalizedText003() {
            return Manager.GetString("_0173C26B1D4914925D3A0B11F3A70D4E2BD99B24", resourceCulture);
        }
        
        internal static string LocalizedText004() {
            return Manager.GetString("_0174B714F9BFFD9883716FFBEDCE259F21091ECB", resourceCulture);
        }
        
        internal static string LocalizedText005() {
            return Manager.GetString("_04F349E2F4DFA3213ADD3AB1C3A2EB53DE3DF162", resourceCulture);
        }
        
        internal static string LocalizedText006() {
            return Manager.GetString("_0550A575C11E7BEF57B802C20E8FA9CFB4A50EBD", resourceCulture);
        }
        
        internal static string LocalizedText007() {
            return Manager.GetString("_06177DC9A39B704F7135EF6331559B87BFF7D80F", resourceCulture);
        }
        
        internal static string LocalizedText008() {
            return Manager.GetString("_0675B2893F1DD09380F83B05DEBB1387FF4D2B55", resourceCulture);
        }
        
        internal static string LocalizedText009() {
            return Manager.GetString("_06B884ECC2EA8484725B3F74E0ABEFD0CA39A7BF", resourceCulture);
        }
        
        internal static string LocalizedText010() {
            return Manager.GetString("_0732B7BA3B4183A598E287E55094D86700017D6D", resourceCulture);
        }
        
        internal static string LocalizedText011() {
            return Manager.GetString("_081AE3FDC403609CF6E760849EBB14117B7A50CB", resourceCulture);
        }
        
        internal static string LocalizedText012() {
            return Manager.GetString("_088C069CBEE5F0EFB336DD7584411EBA99437952", resourceCulture);
        }
        
        internal static string LocalizedText013() {
            return Manager.GetString("_092F99EA11A34A8490E7A767A83A42FC45634F82", resourceCulture);
        }
        
        internal static string LocalizedText014() {
            return Manager.GetString("_0933C68A955D18B1F8AB6E313A5D2A7987D44C3F", resourceCulture);
        }
        
        internal static string LocalizedText015() {
            return Manager.GetString("_0969A37F5A31D6206CA7675F467F07D868921D72", resourceCulture);
        }
        
        internal static string LocalizedText016() {
            return Manager.GetString("_09A2C3DB81B9450070B652D1BD6ABD892BCB89BF", resourceCulture);
        }
        
        internal static string LocalizedText017() {
            return Manager.GetString("_09FEF5D8D9A3C86B2523FEF60D512606E7FE0003", resourceCulture);
        }
        
        internal static string LocalizedText018() {
            return Manager.GetString("_0A215045D056F80C99139AB7608C344B683F4BFE", resourceCulture);
        }
        
        internal static string LocalizedText019() {
            return Manager.GetString("_0A2C41EEC3DFE62FE6A0265C765B74F8A03355DE", resourceCulture);
        }
        
        internal static string LocalizedText020() {
            return Manager.GetString("_0A68136B457B35F2D45EC0FF95ECC4CA44459DA7", resourceCulture);
        }
        
        internal static string LocalizedText021() {
            return Manager.GetString("_0A9E23C691A2CAC237CD0F534EFFCB0CAC4E8AE0", resourceCulture);
        }
        
        internal static string LocalizedText022() {
            return Manager.GetString("_0AC80A50E2AB075E575BA25A3210DC9B68C65B20", resourceCulture);
        }
        
        internal static string LocalizedText023() {
            return Manager.GetString("_0AF03FCCAACA245A9D837A461003AE1720011FCD", resourceCulture);
        }
        
        internal static string LocalizedText024() {
            return Manager.GetString("_0B4D6280FD04E67280A7B7F0135F9E914B6EBA10", resourceCulture);
        }
        
        internal static string LocalizedText025() {
            return Manager.GetString("_0C570B9B574ECAA0D63510DFCCA463796B9BE5F3", resourceCulture);
        }
        
        internal static string LocalizedText026() {
            return Manager.GetString("_0DCE190096EDFCC7DBBFF95BB3DD507E83773799", resourceCulture);
        }
        
        internal static string LocalizedText027() {
            return Manager.GetString("_0DE4A908C83D63CCA3EF8541E6C81F86DCB6BC2E", resourceCulture);
        }
        
        internal static string LocalizedText028() {
            return Manager.GetString("_0E9F61E8402F5B80826773C3B1CC0168F6F90333", resourceCulture);
        }
        
        internal static string LocalizedText029() {
            return Manager.GetString("_0FBD7CF5B70127D34EFD9C0786C8519971B5A80B", resourceCulture);
        }
        
        internal static string LocalizedText030() {
            return Manager.GetString("_116A1EAD8C1A05220447C3C69A562FCBDFD1CE1B", resourceCulture);
        }
        
        internal static string LocalizedText031() {
            return Manager.GetString("_11871957FCF9A9853908C1932055293EE85F4E83", resourceCulture);
        }
        
        internal static string LocalizedText032() {
            return Manager.GetString("_11CB2F466C61D278FE7BCAFE11793336F9C182C5", resourceCulture);
        }
        
        internal static string LocalizedText033() {
            return Manager.GetString("_11E8539466F6D7EEEBC4E3C1CE3A6C0AC1F31138", resourceCulture);
        }
        
        internal static string LocalizedText034() {
            return Manager.GetString("_11EDA67F9B15A760342F8E98A3FC78D8D3EA9945", resourceCulture);
        }
        
        internal static string LocalizedText035() {
            return Manager.GetString("_123C30AE15F9FAD417C761A8F4128326C1D4D71F", resourceCulture);
        }
        
        internal static string LocalizedText036() {
            return Manager.GetString("_126B5F3AD99FA09185651A8C26532C649CC6FB3E", resourceCulture);
        }
        
        internal static string LocalizedText037() {
            return Manager.GetString("_12C3D7EA79CA3BDB307079E472F5E859EF7FE720", resourceCulture);
        }
        
        internal static string LocalizedText038() {
            return Manager.GetString("_1310B3C729789345CAAD4391FA360227502C624B", resourceCulture);
        }
        
        internal static string LocalizedText039() {
            return Manager.GetString("_1330E3EA98CCCE6C762E20DDC0DC05207E9A24B4", resourceCulture);
        }
        
        internal static string LocalizedText040() {
            return Manager.GetString("_137F7F5C66D2CBBCED9DCF7935BEE118143680F8", resourceCulture);
        }
        
        internal static string LocalizedText041() {
            return Manager.GetString("_13CC1FED1BEDD19F60DAB37C66DB1931239CF8FC", resourceCulture);
        }
        
        internal static string LocalizedText042() {
            return Manager.GetString("_1413098FD38CB9D79667D70CF3B9D5CF9687C4A2", resourceCulture);
        }
        
        internal static string LocalizedText043() {
            return Manager.GetString("_1438829F687DFCD430FF6EF007FB3AC3AF5AE99F", resourceCulture);
        }
        
        internal static string LocalizedText044() {
            return Manager.GetString("_153C1F86AE41E200E557AE4D49184FCFB1C4AC56", resourceCulture);
        }
        
        internal static string LocalizedText045() {
            return Manager.GetString("_15EE71B1638EB651EEE777418398525541D974BA", resourceCulture);
        }
        
        internal static string LocalizedText046() {
            return Manager.GetString("_16298661A77732D0034D60D5E90B74414C24905C", resourceCulture);
        }
        
        internal static string LocalizedText047() {
            return Manager.GetString("_1656649117E437FCFBA93420C2B3F76DD76878B7", resourceCulture);
        }
        
        internal static string LocalizedText048() {
            return Manager.GetString("_166E6D2A7FE8BA47073AF516C8B37B94CC1F60ED", resourceCulture);
        }
        
        internal static string LocalizedText049() {
            return Manager.GetString("_167B638D0A6A72DC2F7917729C4109D2151CA666", resourceCulture);
        }
        
        internal static string LocalizedText050() {
            return Manager.GetString("_1858E4C1424170548CD8A8EFB637A96EE399AB5F", resourceCulture);
        }
        
        internal static string LocalizedText051() {
            return Manager.GetString("_188332FB426889699C636A206BE76CFD5A761677", resourceCulture);
        }
        
        internal static string LocalizedText052() {
            return Manager.GetString("_18AC7F548829211358B8DB5930988C93B49A2E88", resourceCulture);
        }
        
        internal static string LocalizedText053() {
            return Manager.GetString("_18D15F3A9032F93E91108E5225CF466C27F46B57", resourceCulture);
        }
        
        internal static string LocalizedText054() {
            return Manager.GetString("_19E118FDA9E0BACD4CCB76866C3A5D13C4F9ABA8", resourceCulture);
        }
        
        internal static string LocalizedText055() {
            return Manager.GetString("_19ED57F5DACBB82541B8F692857049FCFB6BC6EE", resourceCulture);
        }
        
        internal static string LocalizedText056() {
            return Manager.GetString("_1A45421DB03B2392B18DF6B2C8B7098B2394DEAD", resourceCulture);
        }
        
        internal static string LocalizedText057() {
            return Manager.GetString("_1B7B7EFFC7EF982596AAB4CB0F44E711A9648BE2", resourceCulture);
        }
        
        internal static string LocalizedText058() {
            return Manager.GetString("_1BDD79B12628D8C4EC4226FF4207341DCB869AB8", resourceCulture);
        }
        
        internal static string LocalizedText059() {
            return Manager.GetString("_1BE857E21665EFE8C26EDC81DFC7F16951422E7F", resourceCulture);
        }
        
        internal static string LocalizedText060() {
            return Manager.GetString("_1C1F9151AB0B22E5F13A5A0917C1744A18B2DCE4", resourceCulture);
        }
        
        internal static string LocalizedText061() {
            return Manager.GetString("_1CD7E81953EE0CD66553E1FC4352287058365580", resourceCulture);
        }
        
        internal static string LocalizedText062() {
            return Manager.GetString("_1CF9D068FB0E7075FA33E16DF0E1B9267325D7ED", resourceCulture);
        }
        
        internal static string LocalizedText063() {
            return Manager.GetString("_1D3411A7C642822E076E47463D5B658B48BDACAC", resourceCulture);
        }
        
        internal static string LocalizedText064() {
            return Manager.GetString("_1D6665F0C64F83E1BAC80381C9A996B577AB553B", resourceCulture);
        }
        
        internal static string LocalizedText065() {
            return Manager.GetString("_1DAEA3663A574B6809AD3106D6CFCEBA0C43EC6D", resourceCulture);
        }
        
        internal static string LocalizedText066() {
            return Manager.GetString("_1E79D8E2CDDB27C1EE2763C4CABC933770B2A003", resourceCulture);
        }
        
        internal static string LocalizedText067() {
            return Manager.GetString("_1E7C8916F696A269D958F63E3209F9F7024174E8", resourceCulture);
        }
        
        internal static string LocalizedText068() {
            return Manager.GetString("_1F45DED3B4A5EC185081FC3F7ED62753F3DDC329", resourceCulture);
        }
        
        internal static string LocalizedText069() {
            return Manager.GetString("_1F5A1ABF2F08EC18BEB2664F458F86E399C233A4", resourceCulture);
        }
        
        internal static string LocalizedText070() {
            return Manager.GetString("_20095D53196FD857EECA5207D300528A633621FE", resourceCulture);
        }
        
        internal static string LocalizedText071() {
            return Manager.GetString("_2012406DFF22A58F1DE20F0EA197722DE4D56969", resourceCulture);
        }
        
        internal static string LocalizedText072() {
            return Manager.GetString("_20FFEBB2D46FDC568908BF76DB9A350AB6EB4D7A", resourceCulture);
        }
        
        internal static string LocalizedText073() {
            return Manager.GetString("_21B82573CCF4FA48A5B274AC0FC72C48779678A2", resourceCulture);
        }
        
        internal static string LocalizedText074() {
            return Manager.GetString("_2222417AD413C320E5A8F0FC8080E51D549A24B3", resourceCulture);
        }
        
        internal static string LocalizedText075() {
            return Manager.GetString("_224F437CB0FE8EF5F99E79DB5DFE6EAE6A2F451E", resourceCulture);
        }
        
        internal static string LocalizedText076() {
            return Manager.GetString("_230748AD2D8916D1F5265F1378AA5A3C105D88DE", resourceCulture);
        }
        
        internal static string LocalizedText077() {
            return Manager.GetString("_233689062DBEE82C23061727D2E176807CAE9A9A", resourceCulture);
        }
        
        internal static string LocalizedText078() {
            return Manager.GetString("_23946C7DAB58A617E792775F801A2754C7FEECAB", resourceCulture);
        }
        
        internal static string LocalizedText079() {
            return Manager.GetString("_23A0A35553ABA08CF97982A470C215A1935BD8F9", resourceCulture);
        }
        
        internal static string LocalizedText080() {
            return Manager.GetString("_249563FC07691BB6A3387F32C644EC33EDA73535", resourceCulture);
        }
        
        internal static string LocalizedText081() {
            return Manager.GetString("_24C58017779BFBBABF83953864BB631580D52D6B", resourceCulture);
        }
        
        internal static string LocalizedText082() {
            return Manager.GetString("_24D19C5DC87624CE6437C09C6ABCB103D6986893", resourceCulture);
        }
        
        internal static string LocalizedText083() {
            return Manager.GetString("_251222F6B4D0D01A813FDFC52778556A4FA0967D", resourceCulture);
        }
        
        internal static string LocalizedText084() {
            return Manager.GetString("_25804CA93EA1E7C2A4D1A5AF5275BCD8E8D755A9", resourceCulture);
        }
        
        internal static string LocalizedText085() {
            return Manager.GetString("_266A9151CB17434BC8E376E227A0CB429599D924", resourceCulture);
        }
        
        internal static string LocalizedText086() {
            return Manager.GetString("_26B5718D14236E7D618E4FD8A34027CC4FC0B0F0", resourceCulture);
        }
        
        internal static string LocalizedText087() {
            return Manager.GetString("_26D93A8119B13583369E2B46FFDD130202FB3752", resourceCulture);
        }
        
        internal static string LocalizedText088() {
            return Manager.GetString("_2774FEBE689851DA911F01288AC7C43954B3BB47", resourceCulture);
        }
        
        internal static string LocalizedText089() {
            return Manager.GetString("_27973D4A53B2FF16E396F69DEE0DD1D0305FC888", resourceCulture);
        }
        
        internal static string LocalizedText090() {
            return Manager.GetString("_28697BE0F5BBAB990EED38474D177BA5C5111578", resourceCulture);
        }
        
        internal static string LocalizedText091() {
            return Manager.GetString("_286ADA22DDE0E2E24169C09CDBBF4E4F188A44EC", resourceCulture);
        }
        
        internal static string LocalizedText092() {
            return Manager.GetString("_28D912449D7D80D7515AE902C7AD5FF5F4BE31E4", resourceCulture);
        }
        
        internal static string LocalizedText093() {
            return Manager.GetString("_2982A8206EE54228A3EDC6DD1FC3130DB2B72ECA", resourceCulture);
        }
        
        internal static string LocalizedText094() {
            return Manager.GetString("_29BAD3E9883826E2EE7FB6596708FE574D845E0B", resourceCulture);
        }
        
        internal static string LocalizedText095() {
            return Manager.GetString("_29D9F55BA8FD75B385BC3E60C32322D2120A29D3", resourceCulture);
        }
        
        internal static string LocalizedText096() {
            return Manager.GetString("_2A5624928F11CC8350F1F35305B2153965DC9770", resourceCulture);
        }
        
        internal static string LocalizedText097() {
            return Manager.GetString("_2ADCCF97577B385CCCF1FDB713DBE54EE7314244", resourceCulture);
        }
        
        internal static string LocalizedText098() {
            return Manager.GetString("_2D01DDD6C5119E7C6C4F49228E872B46FADE2C5F", resourceCulture);
        }
        
        internal static string LocalizedText099() {
            return Manager.GetString("_2D61E1A3FE88CEE505DF92A1A9E3F0D839B663ED", resourceCulture);
        }
        
        internal static string LocalizedText100() {
            return Manager.GetString("_2E03362F3F70243B9A42DD6FA2ECD3A0DB6E439E", resourceCulture);
        }
        
        internal static string LocalizedText101() {
            return Manager.GetString("_2E618D43BE2E9EC520180B6D611A434729B75F7E", resourceCulture);
        }
        
        internal static string LocalizedText102() {
            return Manager.GetString("_2EE74D365ED2D82D50B5D86F6885061F594F3CD3", resourceCulture);
        }
        
        internal static string LocalizedText103() {
            return Manager.GetString("_2F31A8749FE988CFFF0405A7C690EAD8DC9191D4", resourceCulture);
        }
        
        internal static string LocalizedText104() {
            return Manager.GetString("_3028DDE8B47F8E98D399B3F3BC17ABB2889A9E7A", resourceCulture);
        }
        
        internal static string LocalizedText105() {
            return Manager.GetString("_30F99A1C0910BEBAE87D62ED0BFAF052E71D510A", resourceCulture);
        }
        
        internal static string LocalizedText106() {
            return Manager.GetString("_313D4EE600A37B5BC6CE72AFA26F59A8DF85C915", resourceCulture);
        }
        
        internal static string LocalizedText107() {
            return Manager.GetString("_322444D3BB52C341F429CA0454F292DC242F315B", resourceCulture);
        }
        
        internal static string LocalizedText108() {
            return Manager.GetString("_32857B6C01443D75C36000F0D847FA5B527BAF6A", resourceCulture);
        }
        
        internal static string LocalizedText109() {
            return Manager.GetString("_330DEC7CD929BA5B7720822C3F935FD83992F0E0", resourceCulture);
        }
        
        internal static string LocalizedText110() {
            return Manager.GetString("_33CD0220AD2B0F909AC49DDC36A23153DFD9F4E9", resourceCulture);
        }
        
        internal static string LocalizedText111() {
            return Manager.GetString("_3529E99A550C631472A6295076BFD57F4F1A01AC", resourceCulture);
        }
        
        internal static string LocalizedText112() {
            return Manager.GetString("_3558D2B62A99A6C12B238AC26F9F20C9A3152427", resourceCulture);
        }
        
        internal static string LocalizedText113() {
            return Manager.GetString("_356166394E9EA4C8ABCD98C8EC566744003D0618", resourceCulture);
        }
        
        internal static string LocalizedText114() {
            return Manager.GetString("_35EFA78B4CCFD4185A25D9D2468B0EA2A79C2EA1", resourceCulture);
        }
        
        internal static string LocalizedText115() {
            return Manager.GetString("_360D76DB04F38FE7AA806F4978EEFC54B1A7A3C1", resourceCulture);
        }
        
        internal static string LocalizedText116() {
            return Manager.GetString("_364B795B1BAB8080B854BE329002E14464651D20", resourceCulture);
        }
        
        internal static string LocalizedText117() {
            return Manager.GetString("_369E871F5AAD90A10995902DF81E9FA9646FAD7C", resourceCulture);
        }
        
        internal static string LocalizedText118() {
            return Manager.GetString("_3716D64264F900396F1AF7FC16D7B86FDF992A50", resourceCulture);
        }
        
        internal static string LocalizedText119() {
            return Manager.GetString("_3835098D8DCB3F67CB0B9E3A5CDC6914DAB09D6E", resourceCulture);
        }
        
        internal static string LocalizedText120() {
            return Manager.GetString("_38829DC1AE4EBA328C909E1CA8964A49EAD202FE", resourceCulture);
        }
        
        internal static string LocalizedText121() {
            return Manager.GetString("_38C3C191752428BEBDCA262F47FF5601E4BA3D42", resourceCulture);
        }
        
        internal static string LocalizedText122() {
            return Manager.GetString("_38C49ADC2511C608C4A827A3F11554C017428801", resourceCulture);
        }
        
        internal static string LocalizedText123() {
            return Manager.GetString("_38EC06D803BB09D7200EC0F70C58E6B0EDE097BC", resourceCulture);
        }
        
        internal static string LocalizedText124() {
            return Manager.GetString("_39FC72124884D6573E4F9F89585F071ED0782696", resourceCulture);
        }
        
        internal static string LocalizedText125() {
            return Manager.GetString("_3A797E9F516CFA1586E34E5A6F44258DBE11A8AB", resourceCulture);
        }
        
        internal static string LocalizedText126() {
            return Manager.GetString("_3A9160520F507266E4F9CF4ECD5EAA089F03D307", resourceCulture);
        }
        
        internal static string LocalizedText127() {
            return Manager.GetString("_3D36061AF27EDD400263CB96ADEB3711127B476F", resourceCulture);
        }
        
        internal static string LocalizedText128() {
            return Manager.GetString("_3DE6DF66A3BCBB3A186DBD39D829487E48C0AD2D", resourceCulture);
        }
        
        internal static string LocalizedText129() {
            return Manager.GetString("_3DF63B7ACB0522DA685DAD5FE84B81FDD7B25264", resourceCulture);
        }
        
        internal static string LocalizedText130() {
            return Manager.GetString("_3E0A0B867B55955697F73DDFE7CE879BAFBEF886", resourceCulture);
        }
        
        internal static string LocalizedText131() {
            return Manager.GetString("_3E535DFF8E4CC68E3A6A607CA5A7BCFEB2502DE1", resourceCulture);
        }
        
        internal static string LocalizedText132() {
            return Manager.GetString("_3F2D936331A75615F89D86D5C38813C69B93C225", resourceCulture);
        }
        
        internal static string LocalizedText133() {
            return Manager.GetString("_3F918C83CC4A897B7608A39DF90610638A9219D6", resourceCulture);
        }
        
        internal static string LocalizedText134() {
            return Manager.GetString("_3FFB483EBA3BFB1512ABC736967A876B20753E07", resourceCulture);
        }
        
        internal static string LocalizedText135() {
            return Manager.GetString("_403E76B372F9DD2229F37F70019722695A295C19", resourceCulture);
        }
        
        internal static string LocalizedText136() {
            return Manager.GetString("_408FE338328C7AD94B3782041092F18498E1B1F1", resourceCulture);
        }
        
        internal static string LocalizedText137() {
            return Manager.GetString("_40EE936A2E84DDECEA6072DFF4DDDA4CFCE4DA8A", resourceCulture);
        }
        
        internal static string LocalizedText138() {
            return Manager.GetString("_41DE4977CCCE3E6138FA0EBF267A197C5E3D4C71", resourceCulture);
        }
        
        internal static string LocalizedText139() {
            return Manager.GetString("_41EAA6B56085C94B4235BAFB66B113B087395D35", resourceCulture);
        }
        
        internal static string LocalizedText140() {
            return Manager.GetString("_420A848E3A250E5511CD8E8F19857A0FFA3234A7", resourceCulture);
        }
        
        internal static string LocalizedText141() {
            return Manager.GetString("_42507F9D408FBFD2A82103D5F2499E6AF1B35649", resourceCulture);
        }
        
        internal static string LocalizedText142() {
            return Manager.GetString("_42A8F651D79FD005EEAC0612DF6442B983A01184", resourceCulture);
        }
        
        internal static string LocalizedText143() {
            return Manager.GetString("_431E86C596501FC30DDFFA0C7A167E42FE589F7C", resourceCulture);
        }
        
        internal static string LocalizedText144() {
            return Manager.GetString("_43781D9E874C2805D557F1931C148F876A2367BE", resourceCulture);
        }
        
        internal static string LocalizedText145() {
            return Manager.GetString("_439B702F9D07C6A76E14A5E78A57851E9E78F24E", resourceCulture);
        }
        
        internal static string LocalizedText146() {
            return Manager.GetString("_441EE87A0AC3C90CD0280A3E613928E7C3321F1D", resourceCulture);
        }
        
        internal static string LocalizedText147() {
            return Manager.GetString("_44AFC33E45EA2D3535FCD6303011121EDCCD6BBB", resourceCulture);
        }
        
        internal static string LocalizedText148() {
            return Manager.GetString("_4534985ED745F3F79AC97ECBB04997286241BF18", resourceCulture);
        }
        
        internal static string LocalizedText149() {
            return Manager.GetString("_4619D1ECB4DB54B6927043E75B5A276F39257C56", resourceCulture);
        }
        
        internal static string LocalizedText150() {
            return Manager.GetString("_461A801EA0E5FEADC7B30164EB2212725E801DBE", resourceCulture);
        }
        
        internal static string LocalizedText151() {
            return Manager.GetString("_46D34FAF9F07035C5F0B8A590DAD54086A5FB6CB", resourceCulture);
        }
        
        internal static string LocalizedText152() {
            return Manager.GetString("_4743D5AD48BC808650754C09E9BAA64CEE342C60", resourceCulture);
        }
        
        internal static string LocalizedText153() {
            return Manager.GetString("_474FE2531D6408C30B37A0AD7BD9F8F8271F508C", resourceCulture);
        }
        
        internal static string LocalizedText154() {
            return Manager.GetString("_4798AB29139C0F6C52497E7543641399F560C603", resourceCulture);
        }
        
        internal static string LocalizedText155() {
            return Manager.GetString("_48B440FF0BF469E929C42706F80D6D060C58B47C", resourceCulture);
        }
        
        internal static string LocalizedText156() {
            return Manager.GetString("_48C0E4B05A607919899558431BC8ED82D0009D42", resourceCulture);
        }
        
        internal static string LocalizedText157() {
            return Manager.GetString("_496C59E76643EDACA81BFD2EB539332A532C666C", resourceCulture);
        }
        
        internal static string LocalizedText158() {
            return Manager.GetString("_4A67E968B151E8A0897B90E21066FA02446E635E", resourceCulture);
        }
        
        internal static string LocalizedText159() {
            return Manager.GetString("_4A8408C7974858D04B6C062B0EF46FEECB3393E2", resourceCulture);
        }
        
        internal static string LocalizedText160() {
            return Manager.GetString("_4AED03CAC49D5E43DA4E855A967286931A4D621A", resourceCulture);
        }
        
        internal static string LocalizedText161() {
            return Manager.GetString("_4B4396DA20ED9AF3478F203ADF5B448BA4F560E7", resourceCulture);
        }
        
        internal static string LocalizedText162() {
            return Manager.GetString("_4B49FEDD14D65C38D1D57175BE8351A3BDD94BF9", resourceCulture);
        }
        
        internal static string LocalizedText163() {
            return Manager.GetString("_4B71EB8FB0A468D2ECDC785592E05B766AEB5CE7", resourceCulture);
        }
        
        internal static string LocalizedText164() {
            return Manager.GetString("_4C10BAEC95A4AE31EF75217059C700FD080D6EEE", resourceCulture);
        }
        
        internal static string LocalizedText165() {
            return Manager.GetString("_4C2D5B89FA15DBFDE66F69D474BF75D240DB2312", resourceCulture);
        }
        
        internal static string LocalizedText166() {
            return Manager.GetString("_4D2783ECD25518941D8AAA901643A6C2A8D7B224", resourceCulture);
        }
        
        internal static string LocalizedText167() {
            return Manager.GetString("_4E2B38DFE0DDBCEF2CE961F2EC94A3464D65B7C4", resourceCulture);
        }
        
        internal static string LocalizedText168() {
            return Manager.GetString("_4E370ED9D6FBE7BD1B6FF744CC2C285340965DFF", resourceCulture);
        }
        
        internal static string LocalizedText169() {
            return Manager.GetString("_4E99D1D9E584B96BF863519919B865EA33D18899", resourceCulture);
        }
        
        internal static string LocalizedText170() {
            return Manager.GetString("_4FA5E3982AA05E17427875C685F26D840DCD3822", resourceCulture);
        }
        
        internal static string LocalizedText171() {
            return Manager.GetString("_5002871D00772DBD3A0C45CFB2FF4A90543C074C", resourceCulture);
        }
        
        internal static string LocalizedText172() {
            return Manager.GetString("_50BBF5DDBD7632E6692F3E48A72C3E114201FA7B", resourceCulture);
        }
        
        internal static string LocalizedText173() {
            return Manager.GetString("_50DADEE2DED73E177327ED4DD7563FEFC72FAFEF", resourceCulture);
        }
        
        internal static string LocalizedText174() {
            return Manager.GetString("_50E772B13494724529F37E6E16DF6B6A5F4524D8", resourceCulture);
        }
        
        internal static string LocalizedText175() {
            return Manager.GetString("_51D5E9067EBD8D381B2E2009A0CAEBD53C5CA7AA", resourceCulture);
        }
        
        internal static string LocalizedText176() {
            return Manager.GetString("_52074D93B9402A86520967E1AC7127777546C048", resourceCulture);
        }
        
        internal static string LocalizedText177() {
            return Manager.GetString("_52C617FCBF5EEF7FD1C279C91C811BC3B7E31FEA", resourceCulture);
        }
        
        internal static string LocalizedText178() {
            return Manager.GetString("_52E900E239708B81CC0062AB6743BF95567CD2C4", resourceCulture);
        }
        
        internal static string LocalizedText179() {
            return Manager.GetString("_531ED8E24F7653259087D2D3F1E2B56087FDB4B4", resourceCulture);
        }
        
        internal static string LocalizedText180() {
            return Manager.GetString("_543E469849075538BCC9CE1193FAD18E82AD1835", resourceCulture);
        }
        
        internal static string LocalizedText181() {
            return Manager.GetString("_54CF19466102B19732C8B7F521EF752D845C12CB", resourceCulture);
        }
        
        internal static string LocalizedText182() {
            return Manager.GetString("_54D582FBB4B6B5E567DA3377B3AB32E6B9D3D130", resourceCulture);
        }
        
        internal static string LocalizedText183() {
            return Manager.GetString("_5520DECD9689080D1F53A01A67C13E61D2752A01", resourceCulture);
        }
        
        internal static string LocalizedText184() {
            return Manager.GetString("_556AB3A5C705396635FC488C51E6EDFF92787980", resourceCulture);
        }
        
        internal static string LocalizedText185() {
            return Manager.GetString("_55A66709D71F7AE8EF961900F778C8955249EB6B", resourceCulture);
        }
        
        internal static string LocalizedText186() {
            return Manager.GetString("_55A71EBF5FD29F1A0EC4A18A11F3CAF424FAC32D", resourceCulture);
        }
        
        internal static string LocalizedText187() {
            return Manager.GetString("_55E651205BB37E390650F834D5E0A975958F47CF", resourceCulture);
        }
        
        internal static string LocalizedText188() {
            return Manager.GetString("_56E6D22E23CB8BB06E8706DC98D491648C710FF3", resourceCulture);
        }
        
        internal static string LocalizedText189() {
            return Manager.GetString("_574FF9B0C49CDEB5F5508548AE0CAB44FECEE038", resourceCulture);
        }
        
        internal static string LocalizedText190() {
            return Manager.GetString("_587AC6ECBB3D83716A5F12DB6F8EBD634095C13D", resourceCulture);
        }
        
        internal static string LocalizedText191() {
            return Manager.GetString("_5886EAE94F69F46CA6DB68000675D3B06C6F399B", resourceCulture);
        }
        
        internal static string LocalizedText192() {
            return Manager.GetString("_5928921954284254CA980DD32F365EC442164D1C", resourceCulture);
        }
        
        internal static string LocalizedText193() {
            return Manager.GetString("_596FAB57F42550C0B9F47B1F6638FCED9EAC73D4", resourceCulture);
        }
        
        internal static string LocalizedText194() {
            return Manager.GetString("_5A2A2186F53BDAE3D0F37ACC0194AAE4E06EA454", resourceCulture);
        }
        
        internal static string LocalizedText195() {
            return Manager.GetString("_5AE49991E5D89F4CBCC6562CDF244A34B7651AE7", resourceCulture);
        }
        
        internal static string LocalizedText196() {
            return Manager.GetString("_5B4E7BA8E4C9B6C70553722D3C01F3F3D34DFE01", resourceCulture);
        }
        
        internal static string LocalizedText197() {
            return Manager.GetString("_5C05E54D104ECADDB7E4AF5BA8C4EC78E74676EC", resourceCulture);
        }
        
        internal static string LocalizedText198() {
            return Manager.GetString("_5C10F63E7F0F670C3D09B690AB1F2E76980B7814", resourceCulture);
        }
        
        internal static string LocalizedText199() {
            return Manager.GetString("_5D0729E57ECBB4F3073762C9C7720D079DFEE71D", resourceCulture);
        }
        
        internal static string LocalizedText200() {
            return Manager.GetString("_5D72C7DD2B28F807D92C688DBA7C89D014C13842", resourceCulture);
        }
        
        internal static string LocalizedText201() {
            return Manager.GetString("_5D8A50556759D276A05A47847A8F98ACAF495577", resourceCulture);
        }
        
        internal static string LocalizedText202() {
            return Manager.GetString("_5D904E227E9E01151840303B503E992636589435", resourceCulture);
        }
        
        internal static string LocalizedText203() {
            return Manager.GetString("_5E1873AF2AEA8F8AD2E2F9E980A1BCDFA70E8D96", resourceCulture);
        }
        
        internal static string LocalizedText204() {
            return Manager.GetString("_5E2A515729F4126A07787E1F97827CFE4DDDA7FE", resourceCulture);
        }
        
        internal static string LocalizedText205() {
            return Manager.GetString("_5E2DDB571C1569E12716FE6BFF7F933ABE4DBE84", resourceCulture);
        }
        
        internal static string LocalizedText206() {
            return Manager.GetString("_5F5055ADA2F609CEF1D8A90747F7089A09A738C1", resourceCulture);
        }
        
        internal static string LocalizedText207() {
            return Manager.GetString("_5F7537CF06CA663E8475C0942BC0BD261560F8A2", resourceCulture);
        }
        
        internal static string LocalizedText208() {
            return Manager.GetString("_5F8DEE7C2B733A65D1044D4862A16EB396D3A305", resourceCulture);
        }
        
        internal static string LocalizedText209() {
            return Manager.GetString("_5FB1DB527825D2996E37C655E5DEC49D4DA80C09", resourceCulture);
        }
        
        internal static string LocalizedText210() {
            return Manager.GetString("_60A55A0D7896BA59A689C64D507F7886B4DF13BE", resourceCulture);
        }
        
        internal static string LocalizedText211() {
            return Manager.GetString("_60F5B44939CA397CC453F2849D2C3DE130B13B5E", resourceCulture);
        }
        
        internal static string LocalizedText212() {
            return Manager.GetString("_620B5E41CF94082D94AAA253AEE616C7757D7007", resourceCulture);
        }
        
        internal static string LocalizedText213() {
            return Manager.GetString("_62D775686E064BD33127665A16C198F70A413F23", resourceCulture);
        }
        
        internal static string LocalizedText214() {
            return Manager.GetString("_633FE4A68233B884744BA0AC68BEC0AC5700FE9A", resourceCulture);
        }
        
        internal static string LocalizedText215() {
            return Manager.GetString("_64333798501DCCAF28E3533F406A014F089B4F67", resourceCulture);
        }
        
        internal static string LocalizedText216() {
            return Manager.GetString("_64B4F0813BEA64683B673EFB7321CAC4118C0E16", resourceCulture);
        }
        
        internal static string LocalizedText217() {
            return Manager.GetString("_65B8A2D02300148F27663002358FD83F06DFB563", resourceCulture);
        }
        
        internal static string LocalizedText218() {
            return Manager.GetString("_65D0FA6A501F520FD8B87FF02C655EBF3152CD76", resourceCulture);
        }
        
        internal static string LocalizedText219() {
            return Manager.GetString("_666A7AF383CAB71506D2508B049E4802A342A05F", resourceCulture);
        }
        
        internal static string LocalizedText220() {
            return Manager.GetString("_66C06C11D179E39C42E5E800F99B57865822CF68", resourceCulture);
        }
        
        internal static string LocalizedText221() {
            return Manager.GetString("_66F5211C01D0EFB30CF7ABCE5827B1AD260F8869", resourceCulture);
        }
        
        internal static string LocalizedText222() {
            return Manager.GetString("_66F6B11FFB424FB1A842448B93126D76DCCC9623", resourceCulture);
        }
        
        internal static string LocalizedText223() {
            return Manager.GetString("_67B5EA4744850D7DC20DD83A61EC71F59D0BEA5E", resourceCulture);
        }
        
        internal static string LocalizedText224() {
            return Manager.GetString("_67C129F8D236B09C2D29708277773BD579AF4BAA", resourceCulture);
        }
        
        internal static string LocalizedText225() {
            return Manager.GetString("_686EFD4DA44E2AE6461A571E999CAA95A83DC7EB", resourceCulture);
        }
        
        internal static string LocalizedText226() {
            return Manager.GetString("_68B7319CBB4324CF8FA16A61DB47466143A3F5F4", resourceCulture);
        }
        
        internal static string LocalizedText227() {
            return Manager.GetString("_69258105F1C77AAD4B26EA62C4B898B5F5D75614", resourceCulture);
        }
        
        internal static string LocalizedText228() {
            return Manager.GetString("_6A1131BA8CC04FBB648FA2CCEE7CE1134E80A93E", resourceCulture);
        }
        
        internal static string LocalizedText229() {
            return Manager.GetString("_6A98E361A62ABDDEB9EC6991EBA0176289857866", resourceCulture);
        }
        
        internal static string LocalizedText230() {
            return Manager.GetString("_6B487465158F29D1C8C3EBAFF8B342F5FB9AFEB8", resourceCulture);
        }
        
        internal static string LocalizedText231() {
            return Manager.GetString("_6B6B42C25291B20F657B2AEF173B3393B92288A9", resourceCulture);
        }
        
        internal static string LocalizedText232() {
            return Manager.GetString("_6BDAC504ED39B85D6596C95BCECBB73C68CC1558", resourceCulture);
        }
        
        internal static string LocalizedText233() {
            return Manager.GetString("_6C6B9D78C47827DF2DB547E3A7B2F7297DB746A7", resourceCulture);
        }
        
        internal static string LocalizedText234() {
            return Manager.GetString("_6CC244975D85DA0F335284E9BBC1814B14C2271B", resourceCulture);
        }
        
        internal static string LocalizedText235() {
            return Manager.GetString("_6D18A0B826E89372281697C7A2415B134DD791C1", resourceCulture);
        }
        
        internal static string LocalizedText236() {
            return Manager.GetString("_6D464A3F188B91D1766BE791A0C1F10D0888B722", resourceCulture);
        }
        
        internal static string LocalizedText237() {
            return Manager.GetString("_6D48BC2C8B694054F81E5241C5008FCB38E9180E", resourceCulture);
        }
        
        internal static string LocalizedText238() {
            return Manager.GetString("_6D93F539EE181D725CA7C1D58C0C68390909D94F", resourceCulture);
        }
        
        internal static string LocalizedText239() {
            return Manager.GetString("_6E48F506AEA66DFFF33445C855A5A7E1A1A3AA45", resourceCulture);
        }
        
        internal static string LocalizedText240() {
            return Manager.GetString("_6EEF6648406C333A4035CD5E60D0BF2ECF2606D7", resourceCulture);
        }
        
        internal static string LocalizedText241() {
            return Manager.GetString("_6F36E729EFFD6C8636D8BE9061A3CC6F9E37D7E8", resourceCulture);
        }
        
        internal static string LocalizedText242() {
            return Manager.GetString("_6F87ECFF9D04D1DCA97F3CC5554CA7394A38E45E", resourceCulture);
        }
        
        internal static string LocalizedText243() {
            return Manager.GetString("_709361FF80CCD7E485BD546C6512A3FAC8C6D4DE", resourceCulture);
        }
        
        internal static string LocalizedText244() {
            return Manager.GetString("_70ECF9D4189F3EDEF44253F4FAD9A1A3CF632F38", resourceCulture);
        }
        
        internal static string LocalizedText245() {
            return Manager.GetString("_71DFDE9764CD4FAAC1ACAD5CE8E757DC6102A48A", resourceCulture);
        }
        
        internal static string LocalizedText246() {
            return Manager.GetString("_72527B651585289835DE317596131544838C6016", resourceCulture);
        }
        
        internal static string LocalizedText247() {
            return Manager.GetString("_741E7EF9DEFE25BA9A6AD0A764BA9EFA8C191ACF", resourceCulture);
        }
        
        internal static string LocalizedText248() {
            return Manager.GetString("_74DC936B263127FE4E9C42A9713EE6214E5BFCFE", resourceCulture);
        }
        
        internal static string LocalizedText249() {
            return Manager.GetString("_74E46D9E27E98D2AF5D6383DAF612D53405FC6CF", resourceCulture);
        }
        
        internal static string LocalizedText250() {
            return Manager.GetString("_76356E90B491C18FB2EA9B125C067797C011B235", resourceCulture);
        }
        
        internal static string LocalizedText251() {
            return Manager.GetString("_779D4963678281598AA47F8FC02DA09CD3D05411", resourceCulture);
        }
        
        internal static string LocalizedText252() {
            return Manager.GetString("_7852585798F37D23C5AD21E2FE038D67A2DD1F47", resourceCulture);
        }
        
        internal static string LocalizedText253() {
            return Manager.GetString("_7880C9FA0CB7E6C635359F2DB038D7E5E6473B6C", resourceCulture);
        }
        
        internal static string LocalizedText254() {
            return Manager.GetString("_79C6F6E438A3F8C84FA0E89693939346BC5FB81A", resourceCulture);
        }
        
        internal static string LocalizedText255() {
            return Manager.GetString("_79EF5C8288F82C51E623A79442F2100DBDB0A7E1", resourceCulture);
        }
        
        internal static string LocalizedText256() {
            return Manager.GetString("_7B3FE6F9806B02DBDC42FC8969EFAEB94BCA8740", resourceCulture);
        }
        
        internal static string LocalizedText257() {
            return Manager.GetString("_7B76A2BCABF7F1AF0787BB665C7734B9D11F8D58", resourceCulture);
        }
        
        internal static string LocalizedText258() {
            return Manager.GetString("_7B9EEAF28B224995989CAC4A314CAE5C39154139", resourceCulture);
        }
        
        internal static string LocalizedText259() {
            return Manager.GetString("_7BB8936D9C5A99A33CE8F49C3D613EA8F54B2047", resourceCulture);
        }
        
        internal static string LocalizedText260() {
            return Manager.GetString("_7D62BF95A1430C66FABBED4C90B8E8C58A94126C", resourceCulture);
        }
        
        internal static string LocalizedText261() {
            return Manager.GetString("_7DC533505C08FB57C0FFDA85986939F0B189EC99", resourceCulture);
        }
        
        internal static string LocalizedText262() {
            return Manager.GetString("_7DCAFAED9DFCF522AB61424266CEE63309ECFECE", resourceCulture);
        }
        
        internal static string LocalizedText263() {
            return Manager.GetString("_7DD124E74A806C931159BCC0763E6523CF6B6249", resourceCulture);
        }
        
        internal static string LocalizedText264() {
            return Manager.GetString("_7DF94CB90D60E854AB828B8EC8EA514E8DE75C64", resourceCulture);
        }
        
        internal static string LocalizedText265() {
            return Manager.GetString("_7E94F68FC8E6626629F2E79374F6594DE060E0F5", resourceCulture);
        }
        
        internal static string LocalizedText266() {
            return Manager.GetString("_7EA6AEC43ED1880B0B71817AAD6B55E57C309CC1", resourceCulture);
        }
        
        internal static string LocalizedText267() {
            return Manager.GetString("_7FA862F327B85E55C85FB3D0B07D0216CA30135C", resourceCulture);
        }
        
        internal static string LocalizedText268() {
            return Manager.GetString("_808D7DCA8A74D84AF27A2D6602C3D786DE45FE1E", resourceCulture);
        }
        
        internal static string LocalizedText269() {
            return Manager.GetString("_81074A56A5A2A0E84EFF0DB48A0A3313A3CF8B4E", resourceCulture);
        }
        
        internal static string LocalizedText270() {
            return Manager.GetString("_8220242D46672D04263508483D179A01BBE0E0C0", resourceCulture);
        }
        
        internal static string LocalizedText271() {
            return Manager.GetString("_822AAE38C514B69B585B7133CC1FF42B6C06CAE7", resourceCulture);
        }
        
        internal static string LocalizedText272() {
            return Manager.GetString("_8299B620EA5BC5D3D8CCF583D5E4D83EDE455CA3", resourceCulture);
        }
        
        internal static string LocalizedText273() {
            return Manager.GetString("_82A85ED1FD8D961C5EDBA4B000EDBB7AF7109FF0", resourceCulture);
        }
        
        internal static string LocalizedText274() {
            return Manager.GetString("_82C3F7BB738C6E33EBCEFD33CA33C121B1C5597B", resourceCulture);
        }
        
        internal static string LocalizedText275() {
            return Manager.GetString("_83734633174826425C4BE55C87E36E8F0B632622", resourceCulture);
        }
        
        internal static string LocalizedText276() {
            return Manager.GetString("_83F0C445C5BF7B9EAC8D57A5A9CAD4727699A3E0", resourceCulture);
        }
        
        internal static string LocalizedText277() {
            return Manager.GetString("_8455AD260DE83611346928203EBEB5605D015D98", resourceCulture);
        }
        
        internal static string LocalizedText278() {
            return Manager.GetString("_84B219DCDAEA305447D81DE29ED6055ED107ED60", resourceCulture);
        }
        
        internal static string LocalizedText279() {
            return Manager.GetString("_85636D72BC9A5D1BCA6C391B636C6AB0A39AE0E8", resourceCulture);
        }
        
        internal static string LocalizedText280() {
            return Manager.GetString("_8699F2B04F0DD007D4CAF2698AAF29ACE4B21556", resourceCulture);
        }
        
        internal static string LocalizedText281() {
            return Manager.GetString("_871516F53260C86A4D147B8EE573C868A9B3E2FE", resourceCulture);
        }
        
        internal static string LocalizedText282() {
            return Manager.GetString("_874095464219B31D5440FAFA33BCFA4938904A89", resourceCulture);
        }
        
        internal static string LocalizedText283() {
            return Manager.GetString("_8784AA9B051A3F41E0EBCA32F3894B550E1649D0", resourceCulture);
        }
        
        internal static string LocalizedText284() {
            return Manager.GetString("_87ACEC17CD9DCD20A716CC2CF67417B71C8A7016", resourceCulture);
        }
        
        internal static string LocalizedText285() {
            return Manager.GetString("_8974299127BE2B9C7B2C9F2A2A02AF2807C54BC0", resourceCulture);
        }
        
        internal static string LocalizedText286() {
            return Manager.GetString("_89AAF3FAF866D5FCB5A77053381A5E301A43AD38", resourceCulture);
        }
        
        internal static string LocalizedText287() {
            return Manager.GetString("_89DFBC10C7523CC78EC6D6CB99B7F7A72AB71E45", resourceCulture);
        }
        
        internal static string LocalizedText288() {
            return Manager.GetString("_8B6C428A734327D4E154E7E803D738F180E6AC05", resourceCulture);
        }
        
        internal static string LocalizedText289() {
            return Manager.GetString("_8BE8B9703452D940639B9EE88CE99BDBF4481D7E", resourceCulture);
        }
        
        internal static string LocalizedText290() {
            return Manager.GetString("_8C70AA934CC02C00EEB3A9A6A7F4947F2770FE8D", resourceCulture);
        }
        
        internal static string LocalizedText291() {
            return Manager.GetString("_8C721CC22709074A591CE334D5628E138105CA2E", resourceCulture);
        }
        
        internal static string LocalizedText292() {
            return Manager.GetString("_8D10C693B773B327ECF17FBDA7591FECCDA0C54D", resourceCulture);
        }
        
        internal static string LocalizedText293() {
            return Manager.GetString("_8E3CE715346B5F03C9C02DD4B34DA4AB52996876", resourceCulture);
        }
        
        internal static string LocalizedText294() {
            return Manager.GetString("_8E70B128F46CD772B1CA09699DD4C3B4E7E6B43E", resourceCulture);
        }
        
        internal static string LocalizedText295() {
            return Manager.GetString("_8E9FBA989E3DD60155AB13FCE677F164F1678FF4", resourceCulture);
        }
        
        internal static string LocalizedText296() {
            return Manager.GetString("_8ECE7433A54290109B381934981313A1DA9A504E", resourceCulture);
        }
        
        internal static string LocalizedText297() {
            return Manager.GetString("_8F441387776B70AF86A93F28C02634D565A75787", resourceCulture);
        }
        
        internal static string LocalizedText298() {
            return Manager.GetString("_8F73671FBBEA2D06F8F52627DEF0FFF998FAD93D", resourceCulture);
        }
        
        internal static string LocalizedText299() {
            return Manager.GetString("_8FEF6A1A84F808B15C6228B057EAD50BC1694A2D", resourceCulture);
        }
        
        internal static string LocalizedText300() {
            return Manager.GetString("_900B29DCE373E31DC41083C81BED53FE9EF4C4AF", resourceCulture);
        }
        
        internal static string LocalizedText301() {
            return Manager.GetString("_90149A75E4EA2583BC99DB70EFDC4DAF6FC4ED30", resourceCulture);
        }
        
        internal static string LocalizedText302() {
            return Manager.GetString("_90573D90B6A0D21D4069689802C298B128D21156", resourceCulture);
        }
        
        internal static string LocalizedText303() {
            return Manager.GetString("_9069F20C3E81D67144C0B7D9D8DF6B0B324188E2", resourceCulture);
        }
        
        internal static string LocalizedText304() {
            return Manager.GetString("_916B35FBE5B78DBA33CBF285EF180D144B8CADBD", resourceCulture);
        }
        
        internal static string LocalizedText305() {
            return Manager.GetString("_9227BD98DF685245F357AB1D58B0161D367CB5AF", resourceCulture);
        }
        
        internal static string LocalizedText306() {
            return Manager.GetString("_92794054276E4DA8F3D6F0713A00FAD2D97C411A", resourceCulture);
        }
        
        internal static string LocalizedText307() {
            return Manager.GetString("_9325152F87F2F8BA7A03837ACC576A15E8D0EF12", resourceCulture);
        }
        
        internal static string LocalizedText308() {
            return Manager.GetString("_934BF1F4CD96FC6D08CFB3258F8C007EF4E49DF5", resourceCulture);
        }
        
        internal static string LocalizedText309() {
            return Manager.GetString("_948F6A197072989BEA322207A165F1584D1199F3", resourceCulture);
        }
        
        internal static string LocalizedText310() {
            return Manager.GetString("_94B43B176238AC39BA2D6A76BD5162208EDAA8F7", resourceCulture);
        }
        
        internal static string LocalizedText311() {
            return Manager.GetString("_953FE63A36C1FED25AAECA23F0CB6FF075D25527", resourceCulture);
        }
        
        internal static string LocalizedText312() {
            return Manager.GetString("_972418A20E3321F51A965C7A335E1BE51551147A", resourceCulture);
        }
        
        internal static string LocalizedText313() {
            return Manager.GetString("_980CD38799F4B3B58E21EDD84DC0792DD9A07149", resourceCulture);
        }
        
        internal static string LocalizedText314() {
            return Manager.GetString("_98313641CE082B72DAEA76EB30E2A28CF707199A", resourceCulture);
        }
        
        internal static string LocalizedText315() {
            return Manager.GetString("_986B17BCD54C1457058B05CBAB214996AA352E1A", resourceCulture);
        }
        
        internal static string LocalizedText316() {
            return Manager.GetString("_998816A0AC1EC5AEC4A87350A9F5355DF3947C79", resourceCulture);
        }
        
        internal static string LocalizedText317() {
            return Manager.GetString("_99C676B1BF112F75746AE1ED5814218D18FE7C4E", resourceCulture);
        }
        
        internal static string LocalizedText318() {
            return Manager.GetString("_9A3276311E542814E4C202F152A914A455316C48", resourceCulture);
        }
        
        internal static string LocalizedText319() {
            return Manager.GetString("_9A97D02C785323D1A753B98986CFE9AB601B15A4", resourceCulture);
        }
        
        internal static string LocalizedText320() {
            return Manager.GetString("_9AD031B0741E9EDDBD36AD9A71B851B6DB40372B", resourceCulture);
        }
        
        internal static string LocalizedText321() {
            return Manager.GetString("_9B1FFA47C52CA4502AA824F20606BDE177F5135C", resourceCulture);
        }
        
        internal static string LocalizedText322() {
            return Manager.GetString("_9CF8EA46B85983152E6FC951E90FFB3B4457BA46", resourceCulture);
        }
        
        internal static string LocalizedText323() {
            return Manager.GetString("_9D0973CA561E8864463EC5A1659BD980EB2B80B5", resourceCulture);
        }
        
        internal static string LocalizedText324() {
            return Manager.GetString("_9D77B98136FE98D122164F82D268605F0884F8C7", resourceCulture);
        }
        
        internal static string LocalizedText325() {
            return Manager.GetString("_9D9863AF4E412E8EBE6D987CA6B6378A1DE1B699", resourceCulture);
        }
        
        internal static string LocalizedText326() {
            return Manager.GetString("_9D99A1CBD0BA1C1CE3984042E957394B84955F21", resourceCulture);
        }
        
        internal static string LocalizedText327() {
            return Manager.GetString("_9DC8ABF06CA6216B2A1DB873513ED64C1581CAD1", resourceCulture);
        }
        
        internal static string LocalizedText328() {
            return Manager.GetString("_9DCC62AA5E3684BB8397D56A5DE4C6BE482696D3", resourceCulture);
        }
        
        internal static string LocalizedText329() {
            return Manager.GetString("_9DDDD8A1ABCF9F44342EA0A278454C92D9EC9C63", resourceCulture);
        }
        
        internal static string LocalizedText330() {
            return Manager.GetString("_9E1F9F52C6C55376F349BDE31D7C9AB8378953AD", resourceCulture);
        }
        
        internal static string LocalizedText331() {
            return Manager.GetString("_9E25A34E635A123F8958BBE26E7C4843278597FB", resourceCulture);
        }
        
        internal static string LocalizedText332() {
            return Manager.GetString("_9E2E7FACF584B7885106833F5933362105D02C1C", resourceCulture);
        }
        
        internal static string LocalizedText333() {
            return Manager.GetString("_9E7D256C01DD8CF8938AAA2E18C9CC2698AE59ED", resourceCulture);
        }
        
        internal static string LocalizedText334() {
            return Manager.GetString("_9F203AF5FD8ECFF5A6DAAD8D0264D13CD39B0007", resourceCulture);
        }
        
        internal static string LocalizedText335() {
            return Manager.GetString("_9F8A2389A20CA0752AA9E95093515517E90E194C", resourceCulture);
        }
        
        internal static string LocalizedText336() {
            return Manager.GetString("_9FD25DBCF580A2E00C14077B826A768D681C2B31", resourceCulture);
        }
        
        internal static string LocalizedText337() {
            return Manager.GetString("_9FD7AC0BA0BB32E1860CCDF52DC7DBB4BF75E316", resourceCulture);
        }
        
        internal static string LocalizedText338() {
            return Manager.GetString("_9FDD16F379001D34375747FF480B6263CECB9DFA", resourceCulture);
        }
        
        internal static string LocalizedText339() {
            return Manager.GetString("_A14336388518AE6A25B9D22DB0E1762CCD88FC54", resourceCulture);
        }
        
        internal static string LocalizedText340() {
            return Manager.GetString("_A1BF92EFF40DD4ADEA2328F9E0F7C938AE031DEC", resourceCulture);
        }
        
        internal static string LocalizedText341() {
            return Manager.GetString("_A286A79C86D5CF43F6342B1C2C3A2A633918F080", resourceCulture);
        }
        
        internal static string LocalizedText342() {
            return Manager.GetString("_A3F186B26BDC52BAA140BBA853080CBF764E5344", resourceCulture);
        }
        
        internal static string LocalizedText343() {
            return Manager.GetString("_A467C3282D444D7E4CB8583A571F7D16084F1BCD", resourceCulture);
        }
        
        internal static string LocalizedText344() {
            return Manager.GetString("_A47E0645AECD14E337357A91761C16DF0EAFC7BC", resourceCulture);
        }
        
        internal static string LocalizedText345() {
            return Manager.GetString("_A51115F2B5D8BFB6F285103EED5D53A7EDDE0E71", resourceCulture);
        }
        
        internal static string LocalizedText346() {
            return Manager.GetString("_A55E9607D7DB2B2DD4A85858C2360139B5A787D5", resourceCulture);
        }
        
        internal static string LocalizedText347() {
            return Manager.GetString("_A57455D45CAC17166D7D14E4A856F14DD01476D7", resourceCulture);
        }
        
        internal static string LocalizedText348() {
            return Manager.GetString("_A57543E20A3679531CC0F790C874AFEDDCFC98C5", resourceCulture);
        }
        
        internal static string LocalizedText349() {
            return Manager.GetString("_A5EAC4553ACB7221230DE628A77789401D725150", resourceCulture);
        }
        
        internal static string LocalizedText350() {
            return Manager.GetString("_A5EF0C078819882DC0E7B2ADD0F85C59FC5B2610", resourceCulture);
        }
        
        internal static string LocalizedText351() {
            return Manager.GetString("_A62F2225BF70BFACCBC7F1EF2A397836717377DE", resourceCulture);
        }
        
        internal static string LocalizedText352() {
            return Manager.GetString("_A71FDF3DA02BCB7833B0382CE3F4EE1B9B09755B", resourceCulture);
        }
        
        internal static string LocalizedText353() {
            return Manager.GetString("_A7F81319D6BBA4D6CDC0494B9C1DB4ED612E2FE7", resourceCulture);
        }
        
        internal static string LocalizedText354() {
            return Manager.GetString("_A8A784D7291A26FC0DC856B873DF2F745397605B", resourceCulture);
        }
        
        internal static string LocalizedText355() {
            return Manager.GetString("_AA2122980B582E0C59CE94B026CB2C2225D3C365", resourceCulture);
        }
        
        internal static string LocalizedText356() {
            return Manager.GetString("_AA636D64869928622347B0EBD93665113E78146C", resourceCulture);
        }
        
        internal static string LocalizedText357() {
            return Manager.GetString("_AA700E7E4DFEFA22F50A75CB17B9E64634E2ABF4", resourceCulture);
        }
        
        internal static string LocalizedText358() {
            return Manager.GetString("_AB1A8CCC4774C9B8CC2031FFD27D2D0F69DCCDD0", resourceCulture);
        }
        
        internal static string LocalizedText359() {
            return Manager.GetString("_AB433437D63FFF914BF61E136F49B1BFE8786B00", resourceCulture);
        }
        
        internal static string LocalizedText360() {
            return Manager.GetString("_ABA442733B6BE4C5CDA42A8593EAF3BC048FBE18", resourceCulture);
        }
        
        internal static string LocalizedText361() {
            return Manager.GetString("_ABAA8597EAEDBEED510216B5935D25CC29FD0035", resourceCulture);
        }
        
        internal static string LocalizedText362() {
            return Manager.GetString("_ABD384704CC1B0729A7B51CBE933B5384EAC8A6A", resourceCulture);
        }
        
        internal static string LocalizedText363() {
            return Manager.GetString("_ACA11F4B8288A54AC2CC39F71E0CD39B937B8CD7", resourceCulture);
        }
        
        internal static string LocalizedText364() {
            return Manager.GetString("_ACCFC1CEC8D139E6CC2B4DBD7D460C3A1489A355", resourceCulture);
        }
        
        internal static string LocalizedText365() {
            return Manager.GetString("_AD15C2AA68D47C12F255E0549E9601025601458F", resourceCulture);
        }
        
        internal static string LocalizedText366() {
            return Manager.GetString("_ADFD03800BE4F2C56EEF4FA8C6521A6CD09BFCB7", resourceCulture);
        }
        
        internal static string LocalizedText367() {
            return Manager.GetString("_AE0711C29CF7C2DFCF52F76F50CFC937DCF8EB97", resourceCulture);
        }
        
        internal static string LocalizedText368() {
            return Manager.GetString("_AE8A7799122F3BDFE23101A8FC9E8EBE12B20E54", resourceCulture);
        }
        
        internal static string LocalizedText369() {
            return Manager.GetString("_AEF3E466B9A2FD4ADEF7D55764B9B7C5423660BE", resourceCulture);
        }
        
        internal static string LocalizedText370() {
            return Manager.GetString("_AF32907B2D3135E4F35A2BD3300181A58AF849D6", resourceCulture);
        }
        
        internal static string LocalizedText371() {
            return Manager.GetString("_AF6321CA7A8B8D025769A1D8BC508D6C21F44E08", resourceCulture);
        }
        
        internal static string LocalizedText372() {
            return Manager.GetString("_B005013839717D6050786584D2C6457D07644686", resourceCulture);
        }
        
        internal static string LocalizedText373() {
            return Manager.GetString("_B037ED53ECC15E8EE190256125A38D85D3A873D2", resourceCulture);
        }
        
        internal static string LocalizedText374() {
            return Manager.GetString("_B0DECDEDDFA25C6B09EFE5E45573CE268D81C506", resourceCulture);
        }
        
        internal static string LocalizedText375() {
            return Manager.GetString("_B0F9296E1787CE0E037471AF0B03A65421FD5FD6", resourceCulture);
        }
        
        internal static string LocalizedText376() {
            return Manager.GetString("_B195F9FD52DB7648DA6088F9EA0F50E7F9CD837C", resourceCulture);
        }
        
        internal static string LocalizedText377() {
            return Manager.GetString("_B262C7AD70171A3360D5A33952EF35B8A69E596B", resourceCulture);
        }
        
        internal static string LocalizedText378() {
            return Manager.GetString("_B300B488C2D7FF7FB31D7623BE111A9936F7EB77", resourceCulture);
        }
        
        internal static string LocalizedText379() {
            return Manager.GetString("_B32F84DB84775E1A90269EF0609663CBA480B754", resourceCulture);
        }
        
        internal static string LocalizedText380() {
            return Manager.GetString("_B3B3B3DAD74F40E6CD9BDB8E277310E021F09CFA", resourceCulture);
        }
        
        internal static string LocalizedText381() {
            return Manager.GetString("_B419D0FFE977956C34B85296139AE9DDAC064DC6", resourceCulture);
        }
        
        internal static string LocalizedText382() {
            return Manager.GetString("_B4DCDFF4A9A250F1A9FADF15BF0B4D3B5544DCAF", resourceCulture);
        }
        
        internal static string LocalizedText383() {
            return Manager.GetString("_B550C986581A318C1EB56FC84FF7E98265F29D4D", resourceCulture);
        }
        
        internal static string LocalizedText384() {
            return Manager.GetString("_B5DB87297FDBD2A6881D5793319EEB3B6FB1A957", resourceCulture);
        }
        
        internal static string LocalizedText385() {
            return Manager.GetString("_B64C3D10466BB1CCC09C26C0545A2755C66B5EB8", resourceCulture);
        }
        
        internal static string LocalizedText386() {
            return Manager.GetString("_B681A7B495308FD85D30674540D9A4C25C932F57", resourceCulture);
        }
        
        internal static string LocalizedText387() {
            return Manager.GetString("_B756E006484EA9F159081ADBE3F9756B513F0E33", resourceCulture);
        }
        
        internal static string LocalizedText388() {
            return Manager.GetString("_B7C5CF72C5A8BA52DA45B7668A06C06D3F7D00AE", resourceCulture);
        }
        
        internal static string LocalizedText389() {
            return Manager.GetString("_B7D9DC30DE4E7047EDBB3D3C88EAC58A0020EB9B", resourceCulture);
        }
        
        internal static string LocalizedText390() {
            return Manager.GetString("_B85B2DEBC6133E25AED911741978203C06A89EE0", resourceCulture);
        }
        
        internal static string LocalizedText391() {
            return Manager.GetString("_B9675DFD713CCA9D3E11A832AF04D7BB10108283", resourceCulture);
        }
        
        internal static string LocalizedText392() {
            return Manager.GetString("_B9EC0F581C7EC4FD7D059537D2F773F8B6F7E2E6", resourceCulture);
        }
        
        internal static string LocalizedText393() {
            return Manager.GetString("_BA6936FC590AF0AC861EFE4C81084430769B4B1C", resourceCulture);
        }
        
        internal static string LocalizedText394() {
            return Manager.GetString("_BA7EC4D6A9B6A96CDFF22F38931406F6868FFE44", resourceCulture);
        }
        
        internal static string LocalizedText395() {
            return Manager.GetString("_BAB334515B3D6A25CE5B2F8B6477C82312160DE3", resourceCulture);
        }
        
        internal static string LocalizedText396() {
            return Manager.GetString("_BB4B8996A323D3F1A4ABD7688AD4A08FD6140F15", resourceCulture);
        }
        
        internal static string LocalizedText397() {
            return Manager.GetString("_BC19C925FC567CA1659945E48380A746B2FCE336", resourceCulture);
        }
        
        internal static string LocalizedText398() {
            return Manager.GetString("_BC2E1032038F7C6C51FD91A8E435772D063282E0", resourceCulture);
        }
        
        internal static string LocalizedText399() {
            return Manager.GetString("_BC7819B34FF87570745FBE461E36A16F80E562CE", resourceCulture);
        }
        
        internal static string LocalizedText400() {
            return Manager.GetString("_BCEDB4C46F783F3A20D7AC2347A6423069652096", resourceCulture);
        }
        
        internal static string LocalizedText401() {
            return Manager.GetString("_BD1959067F1CF1B27FBF79C78561D84C98983F0A", resourceCulture);
        }
        
        internal static string LocalizedText402() {
            return Manager.GetString("_BD49B7D5F4C59F4F60EAD59B2F46A30F49061695", resourceCulture);
        }
        
        internal static string LocalizedText403() {
            return Manager.GetString("_BE5BFBF1EA03DBD42A2FFC07E1207FADCCE51AD4", resourceCulture);
        }
        
        internal static string LocalizedText404() {
            return Manager.GetString("_BE621D64E5E7A56240B6A81A7F7C908AA5744BA5", resourceCulture);
        }
        
        internal static string LocalizedText405() {
            return Manager.GetString("_BEFF913FA62399CECB0CA454845F0BD935D6592D", resourceCulture);
        }
        
        internal static string LocalizedText406() {
            return Manager.GetString("_BF0A4E8C04A1854D2FED7192287F6C00842D6118", resourceCulture);
        }
        
        internal static string LocalizedText407() {
            return Manager.GetString("_BF84C238610CF2E4073B6A5286ACB36400E1D82A", resourceCulture);
        }
        
        internal static string LocalizedText408() {
            return Manager.GetString("_C03DF15BC910C8EAFCA495E6214A72E5B31E5022", resourceCulture);
        }
        
        internal static string LocalizedText409() {
            return Manager.GetString("_C0AB0D848FB2188DBEBA6EB1F2BC8DADF7790090", resourceCulture);
        }
        
        internal static string LocalizedText410() {
            return Manager.GetString("_C102B19DC1DFA27658417F0B9B1BAEF7806B2290", resourceCulture);
        }
        
        internal static string LocalizedText411() {
            return Manager.GetString("_C1538256EF69906BCA383EE26639B95CCF4BBE84", resourceCulture);
        }
        
        internal static string LocalizedText412() {
            return Manager.GetString("_C172541E82BA936A7E902C90ADFB4D7A1DD3DCE2", resourceCulture);
        }
        
        internal static string LocalizedText413() {
            return Manager.GetString("_C1CA0FF7F0F19C9E1F79E21CB48F3292FFE525A1", resourceCulture);
        }
        
        internal static string LocalizedText414() {
            return Manager.GetString("_C461332C330F971F06860FF7C2BAEC1D033DD152", resourceCulture);
        }
        
        internal static string LocalizedText415() {
            return Manager.GetString("_C4CC7C93E4AFAB2A490C40B1B8AD997EEF0E7251", resourceCulture);
        }
        
        internal static string LocalizedText416() {
            return Manager.GetString("_C5206F497F0851077C761546FA0E85602C3FB092", resourceCulture);
        }
        
        internal static string LocalizedText417() {
            return Manager.GetString("_C6925DB19E7448253ABCAB2038A56BDB49A11FD2", resourceCulture);
        }
        
        internal static string LocalizedText418() {
            return Manager.GetString("_C701839B5E78C040D5EFF8318BB0E95441BD772C", resourceCulture);
        }
        
        internal static string LocalizedText419() {
            return Manager.GetString("_C705F4B91EE37FA32A3AC492CEB034FB327061ED", resourceCulture);
        }
        
        internal static string LocalizedText420() {
            return Manager.GetString("_C726B25FCD872A5CC41C5105726AA0284EB47243", resourceCulture);
        }
        
        internal static string LocalizedText421() {
            return Manager.GetString("_C72BA7C9D50941AFDDEC52418589DE13C36A28E3", resourceCulture);
        }
        
        internal static string LocalizedText422() {
            return Manager.GetString("_C7DFB6F1D9C58A41A7C5EEC76E7ED6DBD3750804", resourceCulture);
        }
        
        internal static string LocalizedText423() {
            return Manager.GetString("_C8109C7C57ECC33C160E64E8824D741FFE25CE68", resourceCulture);
        }
        
        internal static string LocalizedText424() {
            return Manager.GetString("_C8638DFC9558A5CA68759E61F8A35AD3FE6E24CF", resourceCulture);
        }
        
        internal static string LocalizedText425() {
            return Manager.GetString("_C8BA170251EFE2D92FB2A09BF418B5C6E2FD2745", resourceCulture);
        }
        
        internal static string LocalizedText426() {
            return Manager.GetString("_C8BFB19C340CEC56A2DEDB7FD89B2C427C1C75D4", resourceCulture);
        }
        
        internal static string LocalizedText427() {
            return Manager.GetString("_C942BC141E25C6E9B5A1F70973FB831E6F2DBD59", resourceCulture);
        }
        
        internal static string LocalizedText428() {
            return Manager.GetString("_CB0D0E01D4C65840124EFFAEF3C2176D26E969A1", resourceCulture);
        }
        
        internal static string LocalizedText429() {
            return Manager.GetString("_CBD688A7EC284172E9746CBF53724F225834DFF0", resourceCulture);
        }
        
        internal static string LocalizedText430() {
            return Manager.GetString("_CBEB124A5D274EB322DFD2AAD0E8EE7539DB53B1", resourceCulture);
        }
        
        internal static string LocalizedText431() {
            return Manager.GetString("_CC1F9308CA312AA7E36C4DE2187D7F3D58A7A217", resourceCulture);
        }
        
        internal static string LocalizedText432() {
            return Manager.GetString("_CC89D3F5860EDBCDE2E66F55C2B343000D2ACA21", resourceCulture);
        }
        
        internal static string LocalizedText433() {
            return Manager.GetString("_CD2723583F924AEB07388FD5754DD84F9226B19C", resourceCulture);
        }
        
        internal static string LocalizedText434() {
            return Manager.GetString("_CD8A6752D1FC86E6E75DB58B589C898D09F52809", resourceCulture);
        }
        
        internal static string LocalizedText435() {
            return Manager.GetString("_CDAA063C31926DB1B14F3E3844506708CB7280C8", resourceCulture);
        }
        
        internal static string LocalizedText436() {
            return Manager.GetString("_CE27CB141098FEB00714E758646BE3E99C185B71", resourceCulture);
        }
        
        internal static string LocalizedText437() {
            return Manager.GetString("_CE28280AF40216137BFEA82DF8719BA957CCDEAB", resourceCulture);
        }
        
        internal static string LocalizedText438() {
            return Manager.GetString("_CE87D572D661D7C71C3E86DCB091060BB6270902", resourceCulture);
        }
        
        internal static string LocalizedText439() {
            return Manager.GetString("_CE9978692E6EFD6AED578CD3BB6E8AB10DE54E64", resourceCulture);
        }
        
        internal static string LocalizedText440() {
            return Manager.GetString("_CEFAB2817859D0C0C46E70BCEA6804DE9036A42E", resourceCulture);
        }
        
        internal static string LocalizedText441() {
            return Manager.GetString("_CF61311C2059CC1147F796DFE729DA2C0D8A4402", resourceCulture);
        }
        
        internal static string LocalizedText442() {
            return Manager.GetString("_D036F95B24FE93BB6367146C0AA57B4456AC1825", resourceCulture);
        }
        
        internal static string LocalizedText443() {
            return Manager.GetString("_D0DD708F3C7B47CE66B2677F1B0B5DEE49A8C016", resourceCulture);
        }
        
        internal static string LocalizedText444() {
            return Manager.GetString("_D150280BF54C7333BE9D98D2044A6A91D3349975", resourceCulture);
        }
        
        internal static string LocalizedText445() {
            return Manager.GetString("_D1666E988A861F83F04EA2211D87B88BBC48D039", resourceCulture);
        }
        
        internal static string LocalizedText446() {
            return Manager.GetString("_D2D16EB827A9BE36E5550A9AF3444B6966FC9F12", resourceCulture);
        }
        
        internal static string LocalizedText447() {
            return Manager.GetString("_D31DC2CE67CD58DFC59C8E2781A1E438E44E57F7", resourceCulture);
        }
        
        internal static string LocalizedText448() {
            return Manager.GetString("_D36BEDF2C5BEB0A4105ED601C56186723C99B8DB", resourceCulture);
        }
        
        internal static string LocalizedText449() {
            return Manager.GetString("_D3C3D28B99DAC423BFB897499EC8EEAB88762148", resourceCulture);
        }
        
        internal static string LocalizedText450() {
            return Manager.GetString("_D557B29C3CDB40AFC892EB66ECA7E3377A136CF5", resourceCulture);
        }
        
        internal static string LocalizedText451() {
            return Manager.GetString("_D5D2E63947CB93B88B31957586CF843C11CB45BD", resourceCulture);
        }
        
        internal static string LocalizedText452() {
            return Manager.GetString("_D5DA32843F9D26004A157BA361703E4F31FC1C6E", resourceCulture);
        }
        
        internal static string LocalizedText453() {
            return Manager.GetString("_D64C9E54CB43B0CF800593067351259AE9E61E7B", resourceCulture);
        }
        
        internal static string LocalizedText454() {
            return Manager.GetString("_D696E868D6F4B4C457E1CE02AF55ADA975DFDA08", resourceCulture);
        }
        
        internal static string LocalizedText455() {
            return Manager.GetString("_D7CBEA9E39CB5DF213DDB3AADBD7DF7B69BD0211", resourceCulture);
        }
        
        internal static string LocalizedText456() {
            return Manager.GetString("_D85F6581EE1C524DD639C453CA8A01E219E4674B", resourceCulture);
        }
        
        internal static string LocalizedText457() {
            return Manager.GetString("_D93DC23577B777FFE396A89D57EB7CF27360F288", resourceCulture);
        }
        
        internal static string LocalizedText458() {
            return Manager.GetString("_D94EBDD2EF4AB295D2101A6C3B5869891CC605B7", resourceCulture);
        }
        
        internal static string LocalizedText459() {
            return Manager.GetString("_DA665A8EDF9C718F9307F076F2B0DA4A316A627B", resourceCulture);
        }
        
        internal static string LocalizedText460() {
            return Manager.GetString("_DB68C4894A4289FE4691025FF5A148FCC5642247", resourceCulture);
        }
        
        internal static string LocalizedText461() {
            return Manager.GetString("_DC4998F3CFB51CD7DE3E8709261E023B8B9FA5C2", resourceCulture);
        }
        
        internal static string LocalizedText462() {
            return Manager.GetString("_DC5EB704BBCAE1AFF4EFB71C55461D47767DABE7", resourceCulture);
        }
        
        internal static string LocalizedText463() {
            return Manager.GetString("_DD2629A3063B9C7FDAD7837BCBE48E2DD31E44D1", resourceCulture);
        }
        
        internal static string LocalizedText464() {
            return Manager.GetString("_DDD9ABB0296A9C80D57A21575720C68FFCB15946", resourceCulture);
        }
        
        internal static string LocalizedText465() {
            return Manager.GetString("_DF1A735115C5692FE2C88BB4BD4FD630FE2FD397", resourceCulture);
        }
        
        internal static string LocalizedText466() {
            return Manager.GetString("_DFD353DB3EADB999C0AB0B5903DDF86BAAA3B27C", resourceCulture);
        }
        
        internal static string LocalizedText467() {
            return Manager.GetString("_E01BB746C40B644E23F7F5F5F38196B6199E6D71", resourceCulture);
        }
        
        internal static string LocalizedText468() {
            return Manager.GetString("_E05BE5C9101A0A9057481013748E50F43099E71D", resourceCulture);
        }
        
        internal static string LocalizedText469() {
            return Manager.GetString("_E0E5A3F3A0EA2935C0079282EB30A16FFC9F4058", resourceCulture);
        }
        
        internal static string LocalizedText470() {
            return Manager.GetString("_E14B8D8A809386091CA0C68E370E513234F2EFC1", resourceCulture);
        }
        
        internal static string LocalizedText471() {
            return Manager.GetString("_E14ECEC7503F9E1C5280A0023728DC922179C118", resourceCulture);
        }
        
        internal static string LocalizedText472() {
            return Manager.GetString("_E16BF7C2FC2C94230AA74B49330555E36842203E", resourceCulture);
        }
        
        internal static string LocalizedText473() {
            return Manager.GetString("_E1C4C3B248AA7675B9308352C022F2A9A86B9E1C", resourceCulture);
        }
        
        internal static string LocalizedText474() {
            return Manager.GetString("_E2FD12DFAEC255E2BE019AA734B679BD51BE21DB", resourceCulture);
        }
        
        internal static string LocalizedText475() {
            return Manager.GetString("_E3064404FAB2EBFB1C5126390CD1973EB658735B", resourceCulture);
        }
        
        internal static string LocalizedText476() {
            return Manager.GetString("_E343B8A2746B98310617847236C578BD76FEB034", resourceCulture);
        }
        
        internal static string LocalizedText477() {
            return Manager.GetString("_E377422DDAF3B56780AAD63578891167FFC1A0DD", resourceCulture);
        }
        
        internal static string LocalizedText478() {
            return Manager.GetString("_E3BB91A6AADD9F3752F50798CE2C3DAB630D502B", resourceCulture);
        }
        
        internal static string LocalizedText479() {
            return Manager.GetString("_E3D9F2792A1839EE1C08C0B8B3AEE12B2F9622AA", resourceCulture);
        }
        
        internal static string LocalizedText480() {
            return Manager.GetString("_E40EAA6265F47A665637F71A68BF0D1787D15F10", resourceCulture);
        }
        
        internal static string LocalizedText481() {
            return Manager.GetString("_E475068A284FA1F9F49022EB4A01CAD70A7F2530", resourceCulture);
        }
        
        internal static string LocalizedText482() {
            return Manager.GetString("_E47B462BCC731FB90653E58482855629D5BCB52D", resourceCulture);
        }
        
        internal static string LocalizedText483() {
            return Manager.GetString("_E4B32BE299FAAE5DC636D87C67FE1DA88F55CDD6", resourceCulture);
        }
        
        internal static string LocalizedText484() {
            return Manager.GetString("_E516AF1A61994F8378E9F5DA1C37597908C4C1A7", resourceCulture);
        }
        
        internal static string LocalizedText485() {
            return Manager.GetString("_E5624D65E162BAFFE552D793211D0379A5EE2BAB", resourceCulture);
        }
        
        internal static string LocalizedText486() {
            return Manager.GetString("_E5916BAE171AF152E276AA60D316D798E5E529CC", resourceCulture);
        }
        
        internal static string LocalizedText487() {
            return Manager.GetString("_E5B083026A8B3E5D1E3969BEB0FB513044304C17", resourceCulture);
        }
        
        internal static string LocalizedText488() {
            return Manager.GetString("_E6302B4B219E990E0302237DC20F13FC5EA887EA", resourceCulture);
        }
        
        internal static string LocalizedText489() {
            return Manager.GetString("_E71603488670E32CD8E2DE482C085799F1D832C8", resourceCulture);
        }
        
        internal static string LocalizedText490() {
            return Manager.GetString("_E7E0FDAF2A671B38AB3FE7AB3641A4FCA148881B", resourceCulture);
        }
        
        internal static string LocalizedText491() {
            return Manager.GetString("_E806DB0E567BFF79621BE48BE985737F78A412EA", resourceCulture);
        }
        
        internal static string LocalizedText492() {
            return Manager.GetString("_E8EB6448EF45813C3797162CB018FB1E03717B78", resourceCulture);
        }
        
        internal static string LocalizedText493() {
            return Manager.GetString("_EA030E8CC3E65EC8832DEA7181B1747804610918", resourceCulture);
        }
        
        internal static string LocalizedText494() {
            return Manager.GetString("_EA08754BD0ED8DA6CD22C03F683C9F1A8C910543", resourceCulture);
        }
        
        internal static string LocalizedText495() {
            return Manager.GetString("_EA1D743DF33FA6DBCCA326B082EC1AB84C510117", resourceCulture);
        }
        
        internal static string LocalizedText496() {
            return Manager.GetString("_EADA74090316B7C048A6D02FD262F846784E1776", resourceCulture);
        }
        
        internal static string LocalizedText497() {
            return Manager.GetString("_EB16C0D96F0114C85391356AEA4BA8B07D16CE6C", resourceCulture);
        }
        
        internal static string LocalizedText498() {
            return Manager.GetString("_EB26BB4BF35B9BD6EACC7D29EB5D1FA6CEFEC2F7", resourceCulture);
        }
        
        internal static string LocalizedText499() {
            return Manager.GetString("_EB737DE38BC0FAC467475AE62526FD03C52D66AB", resourceCulture);
        }
        
        internal static string LocalizedText500() {
            return Manager.GetString("_ED1CE5CB5C1E5974568E4DA7D3B83D374AD0CA03", resourceCulture);
        }
        
        internal static string LocalizedText501() {
            return Manager.GetString("_ED535D0A82A431DD8DAFB463739B7C6D857D96C2", resourceCulture);
        }
        
        internal static string LocalizedText502() {
            return Manager.GetString("_ED64E7CC4C8757B4E8862D651B6E008AAC609021", resourceCulture);
        }
        
        internal static string LocalizedText503() {
            return Manager.GetString("_ED969E0FDEB5203264AE28B4FE1B538480233E71", resourceCulture);
        }
        
        internal static string LocalizedText504() {
            return Manager.GetString("_EE1C919F1FEDDD5A5727289713EA2D4DC8F27CD8", resourceCulture);
        }
        
        internal static string LocalizedText505() {
            return Manager.GetString("_EE45C30326B750387589752C0F75E1DD87DDC7E4", resourceCulture);
        }
        
        internal static string LocalizedText506() {
            return Manager.GetString("_EEE05B900597DC93247B2C69470487224EAAAE7C", resourceCulture);
        }
        
        internal static string LocalizedText507() {
            return Manager.GetString("_EF0DE111772C865CCFD9EB442F2D59EAC24D961F", resourceCulture);
        }
        
        internal static string LocalizedText508() {
            return Manager.GetString("_EF99BF84978692BC9276DDB5C68E5645672CD633", resourceCulture);
        }
        
        internal static string LocalizedText509() {
            return Manager.GetString("_EFC386B73C8FEF89779FA6528D88B7B4C66BE717", resourceCulture);
        }
        
        internal static string LocalizedText510() {
            return Manager.GetString("_F0CC422DCE2EB64002E38AF05397254C91976087", resourceCulture);
        }
        
        internal static string LocalizedText511() {
            return Manager.GetString("_F1261EF23AAAD046FBF2082915A3D0F38C29B668", resourceCulture);
        }
        
        internal static string LocalizedText512() {
            return Manager.GetString("_F1356114B5EE03C04F76E37A85E9E73794B17570", resourceCulture);
        }
        
        internal static string LocalizedText513() {
            return Manager.GetString("_F145CC6F22ECB82623EA2627D4974FFA985FA96C", resourceCulture);
        }
        
        internal static string LocalizedText514() {
            return Manager.GetString("_F1647AD880B1B2D5886D6B153787DAF89EA98D84", resourceCulture);
        }
        
        internal static string LocalizedText515() {
            return Manager.GetString("_F16CEA7FB2D2B49BEE4DB593326797AA095085E5", resourceCulture);
        }
        
        internal static string LocalizedText516() {
            return Manager.GetString("_F170C6E1548808EA8E4147D2BBE126E4CE5109FB", resourceCulture);
        }
        
        internal static string LocalizedText517() {
            return Manager.GetString("_F1FBB2B43DCA281D0138F4FCC92543AD143EF0B1", resourceCulture);
        }
        
        internal static string LocalizedText518() {
            return Manager.GetString("_F1FC4484A1E0CBD9987213FBFB588048C2A5B00F", resourceCulture);
        }
        
        internal static string LocalizedText519() {
            return Manager.GetString("_F25E9ED3FBE1175A39033BB714DBCD6CC8589E27", resourceCulture);
        }
        
        internal static string LocalizedText520() {
            return Manager.GetString("_F2619686572A700187146239E5E4E0A94D52F4A0", resourceCulture);
        }
        
        internal static string LocalizedText521() {
            return Manager.GetString("_F2D3D89613EF796EEC4FD5283C6C0EB8E4F5EB14", resourceCulture);
        }
        
        internal static string LocalizedText522() {
            return Manager.GetString("_F2D4EB3395F53F8F72D915B0A6CB1AFFFF25166E", resourceCulture);
        }
        
        internal static string LocalizedText523() {
            return Manager.GetString("_F429C2E91BB33B337FC5E15FB785CB7C346B6D14", resourceCulture);
        }
        
        internal static string LocalizedText524() {
            return Manager.GetString("_F42AF584D09F01467C5C4E5803982856105AD5FD", resourceCulture);
        }
        
        internal static string LocalizedText525() {
            return Manager.GetString("_F42DD8E65FA1F8FDC4D3600B781DFE485A6BDD98", resourceCulture);
        }
        
        internal static string LocalizedText526() {
            return Manager.GetString("_F526E7135A55BE18B0FC7C59E8DD316F17EC3672", resourceCulture);
        }
        
        internal static string LocalizedText527() {
            return Manager.GetString("_F52C169120447450DA5F8BF1DB8FE8753A738D0B", resourceCulture);
        }
        
        internal static string LocalizedText528() {
            return Manager.GetString("_F6695AF584ECA059E1FB1139654BF97F74B4E2A3", resourceCulture);
        }
        
        internal static string LocalizedText529() {
            return Manager.GetString("_F6BB0F468A8569C67B3D6826E57E62C5500C3681", resourceCulture);
        }
        
        internal static string LocalizedText530() {
            return Manager.GetString("_F6CED2BA1C6E45FA7377FDDBF8357DA85468238B", resourceCulture);
        }
        
        internal static string LocalizedText531() {
            return Manager.GetString("_F6F18D6BE639AC55F2A8C747892CA6E9B46388C0", resourceCulture);
        }
        
        internal static string LocalizedText532() {
            return Manager.GetString("_F7455ED10C4BE52121975547011CF8E88682C414", resourceCulture);
        }
        
        internal static string LocalizedText533() {
            return Manager.GetString("_F77842D588FC8FF5E2BD0CE0AAC0F864F9557758", resourceCulture);
        }
        
        internal static string LocalizedText534() {
            return Manager.GetString("_F78E5345847EA863672C029CBE2F047B7B1652CF", resourceCulture);
        }
        
        internal static string LocalizedText535() {
            return Manager.GetString("_F7E85ECD9502E8F59407130695AD25CB9CD75C82", resourceCulture);
        }
        
        internal static string LocalizedText536() {
            return Manager.GetString("_F7EFE493DF748B6FCE220A11A01F44A4C2156C58", resourceCulture);
        }
        
        internal static string LocalizedText537() {
            return Manager.GetString("_F832F294140A5FDFB99670F48F230B3B971BE05C", resourceCulture);
        }
        
        internal static string LocalizedText538() {
            return Manager.GetString("_F85B082E87A9E9A336C4422B077B5DCEF61FD38E", resourceCulture);
        }
        
        internal static string LocalizedText539() {
            return Manager.GetString("_F86CEB362AE546DFCD87C8867CD348E2E5ABFFBA", resourceCulture);
        }
        
        internal static string LocalizedText540() {
            return Manager.GetString("_F8831AF007A69E3F7991610588DAE1BE4BF75A5B", resourceCulture);
        }
        
        internal static string LocalizedText541() {
            return Manager.GetString("_F95EA2F1754FC4A09A0F6322E7D990D458266225", resourceCulture);
        }
        
        internal static string LocalizedText542() {
            return Manager.GetString("_F96CFC0D1E82F5FFCC0179D5DDBA9DC54E133EAE", resourceCulture);
        }
        
        internal static string LocalizedText543() {
            return Manager.GetString("_FA353596DA87BB7515AA0FF1E5A88EF9654CBE71", resourceCulture);
        }
        
        internal static string LocalizedText544() {
            return Manager.GetString("_FAA9E7E7EF5A264C58C68A4A0B9C8BD54241450A", resourceCulture);
        }
        
        internal static string LocalizedText545() {
            return Manager.GetString("_FB02A849374A76F4BDF164A127C840FBCFBE12EB", resourceCulture);
        }
        
        internal static string LocalizedText546() {
            return Manager.GetString("_FB52C13A5D3C511932C9721A05A0F30BEBC8F773", resourceCulture);
        }
        
        internal static string LocalizedText547() {
            return Manager.GetString("_FB5C6C62BF80B8C73F40FBBB8FFDC8CF06E4CB8F", resourceCulture);
        }
        
        internal static string LocalizedText548() {
            return Manager.GetString("_FC9225A1693F44637BE7AEA70D7FCC2C5840704D", resourceCulture);
        }
        
        internal static string LocalizedText549() {
            return Manager.GetString("_FCDEE5C8F69D93B2C3A1004DAB81186F2E835BAD", resourceCulture);
        }
        
        internal static string LocalizedText550() {
            return Manager.GetString("_FD3455EBD68420D029C6A75CF229282BC69EA1A3", resourceCulture);
        }
        
        internal static string LocalizedText551() {
            return Manager.GetString("_FD567BE59A4E83956D108DB6B6FB42C3ECD7CC5B", resourceCulture);
        }
        
        internal static string LocalizedText552() {
            return Manager.GetString("_FD9A68AB799C31256131B6F1C725261CA70876A7", resourceCulture);
        }
        
        internal static string LocalizedText553() {
            return Manager.GetString("_FE61C7019DCF2C56DEECD0EE4AECD419B0ABADB9", resourceCulture);
        }
        
        internal static string LocalizedText554() {
            return Manager.GetString("_FE63D5F9923B3CCE36CD69C6F3D8374903EFB457", resourceCulture);
        }
        
        internal static string LocalizedText555() {
            return Manager.GetString("_FEC93C2F76903D7717CEE5EAC93CA950185CD4F4", resourceCulture);
        }
        
        internal static string LocalizedText556() {
            return Manager.GetString("_FED1B71FC16BABCB0041523F1306BFD236CEA514", resourceCulture);
        }
        
        internal static string LocalizedText557() {
            return Manager.GetString("_FF831A6857B034591E3C891CBCE3FF8054507627", resourceCulture);
        }
    }
}
