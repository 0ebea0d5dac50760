/*
 * Stores the game's user-facing text in five in-memory tables, one per language code, and returns
 * the entry for a key in the language named by currentLang. Init must run before any lookup: it
 * creates the five dictionaries and fills them with fixed key/value pairs, grouped by topic.
 * Arabic-script text goes through ArabicFixer.Fix while Init loads it. Get picks a table by
 * comparing currentLang with the five codes and indexes that table directly. Assigning currentLang
 * switches languages for later calls with no reload, and all state is static and shared by every
 * caller.
 */
using UnityEngine;
using ArabicSupport;
using System.Collections.Generic;

/// <summary>
/// A static class, so there is exactly one set of tables and one current language for the whole
/// program. Nothing here is guarded for concurrent access, so Init and writes to currentLang share
/// the tables with every reader.
/// </summary>
public static class Lang
{
	/// <summary>
	/// Compared with plain string equality, which is ordinal and case-sensitive. Only "en", "fr",
	/// "de", "es" and "ar" select their own table; any other value, such as "EN" or "fr-FR", makes
	/// Get read the English table. Nothing checks a value when it is assigned, and the change
	/// applies from the next Get call.
	/// </summary>
	public static string currentLang = "en";
	/// <summary>
	/// Keys are internal identifiers, not display text, so a value can differ from its key even in
	/// English: "Alvina" gives "Elena" and "Loterie" gives "Fair". This table also serves any
	/// unrecognised language code.
	/// </summary>
	static Dictionary<string, string> en;
	/// <summary>
	/// The French, German and Spanish tables use the same keys as English. Each is filled by its
	/// own group of Add calls in Init, so a new key has to be added to each table separately.
	/// </summary>
	static Dictionary<string, string> fr;
	static Dictionary<string, string> de;
	static Dictionary<string, string> es;
	/// <summary>
	/// Holds strings that were already passed through ArabicFixer.Fix when Init ran, so Get returns
	/// them unchanged. Many entries, such as names, boards, hats and tricks, are plain copies of
	/// the English values.
	/// </summary>
	static Dictionary<string, string> ar;

	/// <summary>
	/// Resolves the key in the table chosen by currentLang with the dictionary indexer. A key
	/// missing from that table throws KeyNotFoundException, because no branch retries in English. A
	/// null key throws ArgumentNullException, and a call before Init throws NullReferenceException
	/// because the fields are still null. Example: with currentLang "fr", Get("Mom") returns
	/// "Maman".
	/// </summary>
	public static string Get(string key)
	{
		// The branches test distinct literals, so at most one of them can match and their order
		// does not change the result. The last else handles everything else.
		if (currentLang == "en")
		{
			// Indexing throws when the key is absent, so callers must pass the exact key spelling,
			// casing included: "madMAx" matches, "MadMax" does not.
			return en[key];
		}
		else if (currentLang == "fr")
		{
			return fr[key];
		}
		else if (currentLang == "de")
		{
			return de[key];
		}
		else if (currentLang == "es")
		{
			return es[key];
		}
		else if (currentLang == "ar")
		{

            // The value returned here is the already-fixed form stored by Init. No Arabic
            // processing happens at lookup time.
            return ar[key];
		}
		else
		{
			// Fallback for any language code not listed above. It still indexes directly, so an
			// unknown key throws here just as it does in the named branches.
			return en[key];
		}
	}

	/// <summary>
	/// Builds all five tables from constants. Because it assigns new dictionaries before adding
	/// anything, a second call replaces the tables instead of failing on keys that were already
	/// added. Within one run, a key added twice to the same table makes Dictionary.Add throw
	/// ArgumentException. The tables filled up to that point are kept and the remaining entries are
	/// never added.
	/// </summary>
	public static void Init()
	{
		// These assignments must come before any Add, since the fields start out null. Because the
		// fields are private, replacing them leaves no old table reachable from outside the class.
		en = new Dictionary<string, string>();
		fr = new Dictionary<string, string>();
		de = new Dictionary<string, string>();
		es = new Dictionary<string, string>();
		ar = new Dictionary<string, string>();

		// Character names. Three keys differ from their English display text: "Alvina" gives
		// "Elena", "Victor" gives "Sherwood" and "Axel" gives "Alex". Code that needs a display
		// name must go through Get rather than print the key.
		en.Add("Angelo", "Angelo");
		en.Add("Lola", "Lola");
		en.Add("Mom", "Mom");
		// The same key maps to "Elena" in en, ar and es but to "Alvina" in fr and de, so a key
		// cannot be assumed to be a valid display name in any language.
		en.Add("Alvina", "Elena");
		en.Add("Peter", "Peter");
		en.Add("Victor", "Sherwood");
		en.Add("Dad", "Dad");
		en.Add("Monica", "Monica");
		en.Add("Axel", "Alex");
		en.Add("Eddy", "Eddy");
		en.Add("Manetti", "Manetti");
		en.Add("Gigi", "Gigi");
		en.Add("Candy", "Candy");
		en.Add("Brandy", "Brandy");
		en.Add("Tracy", "Tracy");
		// The key "Gilbert" shows as "Geezer" in English and Arabic mode, while fr, de and es show
		// "Gilbert".
		en.Add("Gilbert", "Geezer");
		en.Add("Butterfinger", "Butterfinger");
		en.Add("DarkAngelo", "Dark Angelo");
		en.Add("MissPerla", "Miss Perla");
		en.Add("Grandma", "Grandma");
		en.Add("Coach", "Coach Zonka");

        // Arabic mode shows character names in Latin script: these values match the English ones
        // and do not go through ArabicFixer.Fix.
        ar.Add("Angelo", "Angelo");
        ar.Add("Lola", "Lola");
        ar.Add("Mom", "Mom");
        ar.Add("Alvina", "Elena");
        ar.Add("Peter", "Peter");
        ar.Add("Victor", "Sherwood");
        ar.Add("Dad", "Dad");
        ar.Add("Monica", "Monica");
        ar.Add("Axel", "Alex");
        ar.Add("Eddy", "Eddy");
        ar.Add("Manetti", "Manetti");
        ar.Add("Gigi", "Gigi");
        ar.Add("Candy", "Candy");
        ar.Add("Brandy", "Brandy");
        ar.Add("Tracy", "Tracy");
        ar.Add("Gilbert", "Geezer");
        ar.Add("Butterfinger", "Butterfinger");
        ar.Add("DarkAngelo", "Dark Angelo");
        ar.Add("MissPerla", "Miss Perla");
        ar.Add("Grandma", "Grandma");
        ar.Add("Coach", "Coach Zonka");

		// French renames several characters. "Monica" gives "Olivia", "Candy" gives "Annie",
		// "Brandy" gives "Lucie" and "Tracy" gives "Gladys". Other French entries repeat these
		// names, such as the helmet "Casque de Gladys", so renaming a character in one table means
		// checking that table's related entries as well.
		fr.Add("Angelo", "Angelo");
		fr.Add("Lola", "Lola");
		fr.Add("Mom", "Maman");
		fr.Add("Alvina", "Alvina");
		fr.Add("Peter", "Pierre");
		fr.Add("Victor", "Victor");
		fr.Add("Dad", "Papa");
		fr.Add("Monica", "Olivia");
		fr.Add("Axel", "Alex");
		fr.Add("Eddy", "Eddy");
		fr.Add("Manetti", "Manetti");
		fr.Add("Gigi", "Gigi");
		fr.Add("Candy", "Annie");
		fr.Add("Brandy", "Lucie");
		fr.Add("Tracy", "Gladys");
		fr.Add("Gilbert", "Gilbert");
		fr.Add("Butterfinger", "Butterfinger");
		fr.Add("DarkAngelo", "Dark Angelo");
		fr.Add("MissPerla", "Miss Perla");
		fr.Add("Grandma", "Grandma");
		fr.Add("Coach", "Coach Zonka");

		// German keeps most names. "Tracy" becomes "Becky", and the German hat entry "Beckys Helm"
		// uses the same name.
		de.Add("Angelo", "Angelo");
		de.Add("Lola", "Lola");
		de.Add("Mom", "Mom");
		de.Add("Alvina", "Alvina");
		de.Add("Peter", "Peter");
		de.Add("Victor", "Victor");
		de.Add("Dad", "Dad");
		de.Add("Monica", "Monica");
		de.Add("Axel", "Axel");
		de.Add("Eddy", "Eddy");
		de.Add("Manetti", "Manetti");
		de.Add("Gigi", "Gigi");
		de.Add("Candy", "Candy");
		de.Add("Brandy", "Brandy");
		de.Add("Tracy", "Becky");
		de.Add("Gilbert", "Gilbert");
		de.Add("Butterfinger", "Butterfinger");
		de.Add("DarkAngelo", "Dark Angelo");
		de.Add("MissPerla", "Miss Perla");
		de.Add("Grandma", "Grandma");
		de.Add("Coach", "Coach Zonka");

		// Spanish translates family titles ("Mama", "Papa") and the coach's title ("Entrenador
		// Zonka") but keeps the personal names as keys or as the English display form.
		es.Add("Angelo", "Angelo");
		es.Add("Lola", "Lola");
		es.Add("Mom", "Mama");
		es.Add("Alvina", "Elena");
		es.Add("Peter", "Peter");
		es.Add("Victor", "Victor");
		es.Add("Dad", "Papa");
		es.Add("Monica", "Monica");
		es.Add("Axel", "Axel");
		es.Add("Eddy", "Eddy");
		es.Add("Manetti", "Manetti");
		es.Add("Gigi", "Gigi");
		es.Add("Candy", "Candy");
		es.Add("Brandy", "Brandy");
		es.Add("Tracy", "Tracy");
		es.Add("Gilbert", "Gilbert");
		es.Add("Butterfinger", "Butterfinger");
		es.Add("DarkAngelo", "Dark Angelo");
		es.Add("MissPerla", "Miss Perla");
		es.Add("Grandma", "Grandma");
		es.Add("Coach", "Entrenador Zonka");
		
		// Board names. The keys mix casing styles and underscores ("silver_surf", "madMAx",
		// "crossBoard_A"), and because the dictionaries use the default case-sensitive comparer,
		// each must be passed exactly as written.
		en.Add("silver_surf", "Silver Surf");
		en.Add("HotDog", "Hot Dog");
		en.Add("MiniCruiserBlue", "Mini Cruiser Blue");
		en.Add("MiniCruiserRed", "Mini Cruiser Red");
		en.Add("MiniCruiserYellow", "Mini Cruiser Yellow");
		en.Add("MiniCruiserOrange", "Mini Cruiser Orange");
		en.Add("MiniCruiserPurple", "Mini Cruiser Purple");
		en.Add("MiniCruiserGreen", "Mini Cruiser Green");
		en.Add("Inferno", "Inferno");
		en.Add("TheKing", "The King");
		en.Add("BackToPink", "Back To Pink");
		en.Add("Rainbow", "Rainbow");
		en.Add("GoldenSkate", "Golden Skate");
		en.Add("RedSkate", "Red Skate");
		en.Add("BlueSkate", "Blue Skate");
		en.Add("PaintedSkate", "Painted Skate");
		en.Add("ClassicSkate", "Classic Skate");
		en.Add("BlueSurf", "Blue Surf");
		en.Add("OrangeSurf", "Orange Surf");
		en.Add("Woodboard", "Woodboard");
		en.Add("Treeboard", "Treeboard");
		en.Add("TurboSkate", "Turbo Skate");
		en.Add("Hoverboard", "Hoverboard");
		// The key "Candy_Skate" sits in the same table as the character key "Candy". The suffix
		// keeps the two apart; a second Add of "Candy" would throw ArgumentException and stop
		// Init.
		en.Add("Candy_Skate", "Candy");
		en.Add("crossBoard_A", "CrossBoard Yellow");
		en.Add("crossBoard_B", "CrossBoard Violet");
		en.Add("crossBoard_C", "CrossBoard Of Hearts");
		en.Add("longboard_A", "Longboard Of Flowers");
		// The stored text starts with a lowercase "l", unlike "Longboard Of Flowers" just above.
		// Get returns it exactly as written here.
		en.Add("longboard_B", "longboard Of Petals");
		en.Add("madMAx", "Mad Max");
		en.Add("skate_banana", "Banana Skate");
		en.Add("skateChar_A", "Osiris Skate");
		en.Add("skateChar_B", "Fire Skate");

		// Arabic board names repeat the English values exactly and are stored without
		// ArabicFixer.Fix.
		ar.Add("silver_surf", "Silver Surf");
        ar.Add("HotDog", "Hot Dog");
        ar.Add("MiniCruiserBlue", "Mini Cruiser Blue");
        ar.Add("MiniCruiserRed", "Mini Cruiser Red");
        ar.Add("MiniCruiserYellow", "Mini Cruiser Yellow");
        ar.Add("MiniCruiserOrange", "Mini Cruiser Orange");
        ar.Add("MiniCruiserPurple", "Mini Cruiser Purple");
        ar.Add("MiniCruiserGreen", "Mini Cruiser Green");
        ar.Add("Inferno", "Inferno");
        ar.Add("TheKing", "The King");
        ar.Add("BackToPink", "Back To Pink");
        ar.Add("Rainbow", "Rainbow");
        ar.Add("GoldenSkate", "Golden Skate");
        ar.Add("RedSkate", "Red Skate");
        ar.Add("BlueSkate", "Blue Skate");
        ar.Add("PaintedSkate", "Painted Skate");
        ar.Add("ClassicSkate", "Classic Skate");
        ar.Add("BlueSurf", "Blue Surf");
        ar.Add("OrangeSurf", "Orange Surf");
        ar.Add("Woodboard", "Woodboard");
        ar.Add("Treeboard", "Treeboard");
        ar.Add("TurboSkate", "Turbo Skate");
        ar.Add("Hoverboard", "Hoverboard");
        ar.Add("Candy_Skate", "Candy");
        ar.Add("crossBoard_A", "CrossBoard Yellow");
        ar.Add("crossBoard_B", "CrossBoard Violet");
        ar.Add("crossBoard_C", "CrossBoard Of Hearts");
        ar.Add("longboard_A", "Longboard Of Flowers");
        ar.Add("longboard_B", "longboard Of Petals");
        ar.Add("madMAx", "Mad Max");
        ar.Add("skate_banana", "Banana Skate");
        ar.Add("skateChar_A", "Osiris Skate");
        ar.Add("skateChar_B", "Fire Skate");

		// French localises the colour and material names but keeps several English values as they
		// are, from "Woodboard" down to "Fire Skate".
		fr.Add("silver_surf", "Surf d'argent");
		fr.Add("HotDog", "Hot Dog");
		fr.Add("MiniCruiserBlue", "Mini Cruiser Bleu");
		fr.Add("MiniCruiserRed", "Mini Cruiser Rouge");
		fr.Add("MiniCruiserYellow", "Mini Cruiser Jaune");
		fr.Add("MiniCruiserOrange", "Mini Cruiser Orange");
		fr.Add("MiniCruiserPurple", "Mini Cruiser Violet");
		fr.Add("MiniCruiserGreen", "Mini Cruiser Vert");
		fr.Add("Inferno", "Inferno");
		fr.Add("TheKing", "Le King");
		fr.Add("BackToPink", "Rose Bonbon");
		fr.Add("Rainbow", "Rainbow");
		fr.Add("GoldenSkate", "Skate d'or");
		fr.Add("RedSkate", "Le Rouge");
		fr.Add("BlueSkate", "Le Bleu");
		fr.Add("PaintedSkate", "Multicolor");
		fr.Add("ClassicSkate", "Le classique");
		fr.Add("BlueSurf", "Blue Surf");
		fr.Add("OrangeSurf", "Orange Surf");
		fr.Add("Woodboard", "Woodboard");
		fr.Add("Treeboard", "Treeboard");
		fr.Add("TurboSkate", "Turbo Skate");
		fr.Add("Hoverboard", "Hoverboard");
		fr.Add("Candy_Skate", "Candy");
		fr.Add("crossBoard_A", "CrossBoard Yellow");
		fr.Add("crossBoard_B", "CrossBoard Violet");
		fr.Add("crossBoard_C", "CrossBoard Of Hearts");
		fr.Add("longboard_A", "Longboard Of Flowers");
		fr.Add("longboard_B", "longboard Of Petals");
		fr.Add("madMAx", "Mad Max");
		fr.Add("skate_banana", "Banana Skate");
		fr.Add("skateChar_A", "Osiris Skate");
		fr.Add("skateChar_B", "Fire Skate");

		// German gives many boards new names rather than literal translations, such as
		// "Goldbarren" for "GoldenSkate". Only the keys tie these to the other languages.
		de.Add("silver_surf", "Silberwelle");
		de.Add("HotDog", "Hot Dog");
		de.Add("MiniCruiserBlue", "Blaues Mini-Schiff");
		de.Add("MiniCruiserRed", "Rotes Mini-Schiff");
		de.Add("MiniCruiserYellow", "Gelbes Mini-Schiff");
		de.Add("MiniCruiserOrange", "Oranges Mini-Schiff");
		de.Add("MiniCruiserPurple", "Lila Mini-Schiff");
		de.Add("MiniCruiserGreen", "Grünes Mini-Schiff");
		de.Add("Inferno", "Inferno");
		de.Add("TheKing", "Der King");
		de.Add("BackToPink", "Rosa rockt!");
		de.Add("Rainbow", "Regenbogen");
		de.Add("GoldenSkate", "Goldbarren");
		de.Add("RedSkate", "Roter Blitz");
		de.Add("BlueSkate", "Blauer Torpedo");
		de.Add("PaintedSkate", "Fleckenteufel");
		de.Add("ClassicSkate", "Beethoven");
		de.Add("BlueSurf", "Blaue Riesen-Welle");
		de.Add("OrangeSurf", "Sonnenstürmer");
		de.Add("Woodboard", "Das Brett");
		de.Add("Treeboard", "Rollender Baum");
		de.Add("TurboSkate", "Rasanter Roller");
		de.Add("Hoverboard", "Hoverboard");
		de.Add("Candy_Skate", "Candy");
		de.Add("crossBoard_A", "CrossBoard Yellow");
		de.Add("crossBoard_B", "CrossBoard Violet");
		de.Add("crossBoard_C", "CrossBoard Of Hearts");
		de.Add("longboard_A", "Longboard Of Flowers");
		de.Add("longboard_B", "longboard Of Petals");
		de.Add("madMAx", "Mad Max");
		de.Add("skate_banana", "Banana Skate");
		de.Add("skateChar_A", "Osiris Skate");
		de.Add("skateChar_B", "Fire Skate");

		// Spanish localises the earlier boards and keeps English text from "Treeboard" on.
		es.Add("silver_surf", "Surf de plata");
		es.Add("HotDog", "Perrito caliente");
		es.Add("MiniCruiserBlue", "Mini Cruiser Azul");
		es.Add("MiniCruiserRed", "Mini Cruiser Rojo");
		es.Add("MiniCruiserYellow", "Mini Cruiser Amarillo");
		es.Add("MiniCruiserOrange", "Mini Cruiser Naranja");
		es.Add("MiniCruiserPurple", "Mini Cruiser Violeta");
		es.Add("MiniCruiserGreen", "Mini Cruiser Verde");
		es.Add("Inferno", "Infierno");
		es.Add("TheKing", "El Rey");
		es.Add("BackToPink", "Vuelta al rosa");
		es.Add("Rainbow", "Arco Iris");
		es.Add("GoldenSkate", "Skate De Oro");
		es.Add("RedSkate", "Skate Rojo");
		es.Add("BlueSkate", "Skate Azul");
		es.Add("PaintedSkate", "Skate Taggeado");
		es.Add("ClassicSkate", "Skate Clasico");
		es.Add("BlueSurf", "Tabla De Surf Azul");
		es.Add("OrangeSurf", "Tabla De Surf Naranja");
		es.Add("Woodboard", "Tabla De Madera");
		es.Add("Treeboard", "Treeboard");
		es.Add("TurboSkate", "Turbo Skate");
		es.Add("Hoverboard", "Hoverboard");
		es.Add("Candy_Skate", "Candy");
		es.Add("crossBoard_A", "CrossBoard Yellow");
		es.Add("crossBoard_B", "CrossBoard Violet");
		es.Add("crossBoard_C", "CrossBoard Of Hearts");
		es.Add("longboard_A", "Longboard Of Flowers");
		es.Add("longboard_B", "longboard Of Petals");
		es.Add("madMAx", "Mad Max");
		es.Add("skate_banana", "Banana Skate");
		es.Add("skateChar_A", "Osiris Skate");
		es.Add("skateChar_B", "Fire Skate");

		// Hat names. Each key here must be distinct from the board and character keys above, since
		// all topics share one dictionary per language.
		en.Add("PanItUp", "Pan It Up");
		en.Add("WorkWorkWork", "Work Work Work");
		en.Add("BeCool", "Be Cool");
		en.Add("DavyCrockett", "Davy Crockett");
		en.Add("EthanHelmet", "Ethan Helmet");
		en.Add("ClassyLady", "Classy Lady");
		en.Add("BrownFedora", "Brown Fedora");
		en.Add("RedFedora", "Red Fedora");
		en.Add("GreenFez", "Green Fez");
		en.Add("PurpleFez", "Purple Fez");
		en.Add("RedFez", "Red Fez");
		en.Add("OnTheBeach", "On The Beach");
		en.Add("Milady", "Milady");
		en.Add("HighRainbow", "High Rainbow");
		en.Add("Leprechaun", "Leprechaun");
		en.Add("FlyAway", "Fly Away");
		en.Add("GreenCowboy", "Green Cowboy");
		en.Add("PurpleCowboy", "Purple Cowboy");
		en.Add("LolaHelmet", "Lola Helmet");
		en.Add("RabbitHole", "Rabbit Hole");
		en.Add("Derby", "Derby");
		en.Add("RidiculousHat", "Ridiculous Hat");
		// The key is spelled "SheerwoodHelmet" while the English text reads "Sherwood Helmet".
		// Lookups must use the key's spelling, not the display spelling.
		en.Add("SheerwoodHelmet", "Sherwood Helmet");
		en.Add("Sombrero", "Sombrero");
		en.Add("TracyHelmet", "Tracy Helmet");
		en.Add("ForThor", "For Thor");
		en.Add("Hermes", "Hermes");
		en.Add("AlonzoHelmet", "Alonzo Helmet");
		en.Add("AngeloHelmet", "Angelo Helmet");
		en.Add("LookAtMyHorse", "Look At My Horse");
		en.Add("Winter", "Winter");
		en.Add("Cap", "Cap");
		// "NoHat" has a display label like any real hat, so it is looked up the same way.
		en.Add("NoHat", "No Hat");
		en.Add("Thirsty", "Thirsty");
		en.Add("ChristmasHat", "Christmas Hat");

        // Arabic hat names copy the English values and are stored without ArabicFixer.Fix.
        ar.Add("PanItUp", "Pan It Up");
        ar.Add("WorkWorkWork", "Work Work Work");
        ar.Add("BeCool", "Be Cool");
        ar.Add("DavyCrockett", "Davy Crockett");
        ar.Add("EthanHelmet", "Ethan Helmet");
        ar.Add("ClassyLady", "Classy Lady");
        ar.Add("BrownFedora", "Brown Fedora");
        ar.Add("RedFedora", "Red Fedora");
        ar.Add("GreenFez", "Green Fez");
        ar.Add("PurpleFez", "Purple Fez");
        ar.Add("RedFez", "Red Fez");
        ar.Add("OnTheBeach", "On The Beach");
        ar.Add("Milady", "Milady");
        ar.Add("HighRainbow", "High Rainbow");
        ar.Add("Leprechaun", "Leprechaun");
        ar.Add("FlyAway", "Fly Away");
        ar.Add("GreenCowboy", "Green Cowboy");
        ar.Add("PurpleCowboy", "Purple Cowboy");
        ar.Add("LolaHelmet", "Lola Helmet");
        ar.Add("RabbitHole", "Rabbit Hole");
        ar.Add("Derby", "Derby");
        ar.Add("RidiculousHat", "Ridiculous Hat");
        ar.Add("SheerwoodHelmet", "Sherwood Helmet");
        ar.Add("Sombrero", "Sombrero");
        ar.Add("TracyHelmet", "Tracy Helmet");
        ar.Add("ForThor", "For Thor");
        ar.Add("Hermes", "Hermes");
        ar.Add("AlonzoHelmet", "Alonzo Helmet");
        ar.Add("AngeloHelmet", "Angelo Helmet");
        ar.Add("LookAtMyHorse", "Look At My Horse");
        ar.Add("Winter", "Winter");
        ar.Add("Cap", "Cap");
        ar.Add("NoHat", "No Hat");
        ar.Add("Thirsty", "Thirsty");
        ar.Add("ChristmasHat", "Christmas Hat");


		// French hat names are free translations. Several follow French character names rather
		// than the key, for example "SheerwoodHelmet" becomes "Casque de Victor", matching the
		// French value for "Victor".
		fr.Add("PanItUp", "A la Casserole");
		fr.Add("WorkWorkWork", "Au boulot");
		fr.Add("BeCool", "A la cool");
		fr.Add("DavyCrockett", "Davy Crockett");
		fr.Add("EthanHelmet", "Casque d'Ethan");
		fr.Add("ClassyLady", "Plume plume plume");
		fr.Add("BrownFedora", "Fedora marron");
		fr.Add("RedFedora", "Fedora rouge");
		fr.Add("GreenFez", "Fedora vert");
		fr.Add("PurpleFez", "Fedora violet");
		fr.Add("RedFez", "Fez rouge");
		fr.Add("OnTheBeach", "A la plage");
		fr.Add("Milady", "Milady");
		fr.Add("HighRainbow", "Haut de ciel");
		fr.Add("Leprechaun", "Leprechaun");
		fr.Add("FlyAway", "Fly Away");
		fr.Add("GreenCowboy", "Cowboy vert");
		fr.Add("PurpleCowboy", "Cowboy violet");
		fr.Add("LolaHelmet", "Casque de Lola");
		fr.Add("RabbitHole", "Magicien");
		fr.Add("Derby", "Chic");
		fr.Add("RidiculousHat", "Chapeau ridicule");
		// Because the French value for "Victor" is "Victor", this helmet is named after Victor
		// rather than Sherwood as in English.
		fr.Add("SheerwoodHelmet", "Casque de Victor");
		fr.Add("Sombrero", "Sombrero");
		fr.Add("TracyHelmet", "Casque de Gladys");
		fr.Add("ForThor", "Pour Thor");
		fr.Add("Hermes", "Hermes");
		fr.Add("AlonzoHelmet", "Casque d'Alonzo");
		fr.Add("AngeloHelmet", "Casque d'Angelo");
		fr.Add("LookAtMyHorse", "A cheval");
		fr.Add("Winter", "Bonnet");
		fr.Add("Cap", "Casquette");
		fr.Add("NoHat", "Aucun");
		fr.Add("Thirsty", "CocaCocasque");
		fr.Add("ChristmasHat", "Christmas Hat");

		// German hat names are mostly new names rather than translations. Like the other tables,
		// the key set matches the English one.
		de.Add("PanItUp", "Bratpfanne");
		de.Add("WorkWorkWork", "Arbeit Arbeit Arbeit");
		de.Add("BeCool", "Coolio");
		de.Add("DavyCrockett", "König der Trapper");
		de.Add("EthanHelmet", "Helmut Kohl");
		de.Add("ClassyLady", "Etepetete");
		de.Add("BrownFedora", "Brauner Fedora");
		de.Add("RedFedora", "Roter Fedora");
		de.Add("GreenFez", "Grüner Tarbusch");
		de.Add("PurpleFez", "Lila Tarbusch");
		de.Add("RedFez", "Roter Tarbusch");
		de.Add("OnTheBeach", "Strandhut");
		de.Add("Milady", "Edeldame");
		de.Add("HighRainbow", "Regenbogen");
		de.Add("Leprechaun", "Kobold");
		de.Add("FlyAway", "Abheben");
		de.Add("GreenCowboy", "Grüner Cowboyhut");
		de.Add("PurpleCowboy", "Lila Cowboyhut");
		de.Add("LolaHelmet", "Lolas Helm");
		de.Add("RabbitHole", "Mümmel-Haube");
		de.Add("Derby", "Pferderennen");
		de.Add("RidiculousHat", "Alberner Hut");
		de.Add("SheerwoodHelmet", "Sherwoods Helmr");
		de.Add("Sombrero", "Chillmütze");
		// This entry uses the German name for the "Tracy" character, matching the German "Tracy"
		// entry above.
		de.Add("TracyHelmet", "Beckys Helm");
		de.Add("ForThor", "Hammerzeit");
		de.Add("Hermes", "Götterbote");
		de.Add("AlonzoHelmet", "Alonzos Helm");
		de.Add("AngeloHelmet", "Angelos Helm");
		de.Add("LookAtMyHorse", "Ponyhof");
		de.Add("Winter", "Bibbermütze");
		de.Add("Cap", "Cooles Cap");
		de.Add("NoHat", "Kein Hut");
		de.Add("Thirsty", "Durstig");
		de.Add("ChristmasHat", "Christmas Hat");

		// Spanish translates most hats and keeps a few English values, such as "Classy Lady",
		// "High Rainbow" and "Fly Away".
		es.Add("PanItUp", "A La Olla");
		es.Add("WorkWorkWork", "A Trabajar");
		es.Add("BeCool", "Relajate");
		es.Add("DavyCrockett", "Davy Crockett");
		es.Add("EthanHelmet", "Casco de Ethan");
		es.Add("ClassyLady", "Classy Lady");
		es.Add("BrownFedora", "Fedora Marron");
		es.Add("RedFedora", "Fedora Roja");
		es.Add("GreenFez", "Fez Verde");
		es.Add("PurpleFez", "Fez Violeta");
		es.Add("RedFez", "Fez Rojo");
		es.Add("OnTheBeach", "En La Playa");
		es.Add("Milady", "Milady");
		es.Add("HighRainbow", "High Rainbow");
		es.Add("Leprechaun", "Leprechaun");
		es.Add("FlyAway", "Fly Away");
		es.Add("GreenCowboy", "Cowboy Verde");
		es.Add("PurpleCowboy", "Cowboy Violeta");
		es.Add("LolaHelmet", "Casco de Lola");
		es.Add("RabbitHole", "Madriguera Del Conejo");
		es.Add("Derby", "Chic");
		es.Add("RidiculousHat", "Sombrero Ridiculo");
		es.Add("SheerwoodHelmet", "Casco De Sherwood");
		es.Add("Sombrero", "Sombrero");
		es.Add("TracyHelmet", "Casco de Tracy");
		es.Add("ForThor", "Por Thor");
		es.Add("Hermes", "Hermes");
		es.Add("AlonzoHelmet", "Casco De Alonzo");
		es.Add("AngeloHelmet", "Casco De Angelo");
		es.Add("LookAtMyHorse", "Mira Mi Caballo");
		es.Add("Winter", "Invierno");
		es.Add("Cap", "Gorra");
		es.Add("NoHat", "Sin Sombrero");
		es.Add("Thirsty", "Sediento");
		es.Add("ChristmasHat", "Christmas Hat");

		// Trick names. Keys may begin with a digit ("360Flip", "360Star"); as dictionary keys they
		// are plain strings, so this needs no special handling. "Bicycle" shows as "Bicycle Flip".
		en.Add("PopShoveIt", "Pop Shove It");
		en.Add("FreakOllie", "Freak Ollie");
		en.Add("360Flip", "360 Flip");
		en.Add("Superman", "Superman");
		en.Add("Bicycle", "Bicycle Flip");
		en.Add("Spin", "Spin");
		en.Add("Star", "Star");
		en.Add("360Star", "360 Star");
		en.Add("Bomb", "Bomb");
		en.Add("SkatyBird", "Skaty Bird");
		en.Add("Yoga", "Yoga");
		en.Add("Chill", "Chill");
		en.Add("Angel", "Angel");
		en.Add("Torpedo", "Torpedo");
		en.Add("Kickflip", "Kickflip");
		en.Add("ReverseSalto", "ReverseSalto");
		en.Add("Shoryuken", "Shoryuken");
		en.Add("Swim", "Swim");
		en.Add("BreakDance", "BreakDance");
		en.Add("PushUp", "PushUp");
		en.Add("Boxe", "Boxe");
		en.Add("Dab", "Dab");
		en.Add("Bolt", "Bolt");
		en.Add("Fever", "Fever");
		en.Add("Salto", "Salto");

        // Arabic trick names are English copies, stored without ArabicFixer.Fix.
        ar.Add("PopShoveIt", "Pop Shove It");
        ar.Add("FreakOllie", "Freak Ollie");
        ar.Add("360Flip", "360 Flip");
        ar.Add("Superman", "Superman");
        ar.Add("Bicycle", "Bicycle Flip");
        ar.Add("Spin", "Spin");
        ar.Add("Star", "Star");
        ar.Add("360Star", "360 Star");
        ar.Add("Bomb", "Bomb");
        ar.Add("SkatyBird", "Skaty Bird");
        ar.Add("Yoga", "Yoga");
        ar.Add("Chill", "Chill");
        ar.Add("Angel", "Angel");
        ar.Add("Torpedo", "Torpedo");
        ar.Add("Kickflip", "Kickflip");
        ar.Add("ReverseSalto", "ReverseSalto");
        ar.Add("Shoryuken", "Shoryuken");
        ar.Add("Swim", "Swim");
        ar.Add("BreakDance", "BreakDance");
        ar.Add("PushUp", "PushUp");
        ar.Add("Boxe", "Boxe");
        ar.Add("Dab", "Dab");
        ar.Add("Bolt", "Bolt");
        ar.Add("Fever", "Fever");
        ar.Add("Salto", "Salto");

		// French trick names match the English values exactly.
		fr.Add("PopShoveIt", "Pop Shove It");
		fr.Add("FreakOllie", "Freak Ollie");
		fr.Add("360Flip", "360 Flip");
		fr.Add("Superman", "Superman");
		fr.Add("Bicycle", "Bicycle Flip");
		fr.Add("Spin", "Spin");
		fr.Add("Star", "Star");
		fr.Add("360Star", "360 Star");
		fr.Add("Bomb", "Bomb");
		fr.Add("SkatyBird", "Skaty Bird");
		fr.Add("Yoga", "Yoga");
		fr.Add("Chill", "Chill");
		fr.Add("Angel", "Angel");
		fr.Add("Torpedo", "Torpedo");
		fr.Add("Kickflip", "Kickflip");
		fr.Add("ReverseSalto", "ReverseSalto");
		fr.Add("Shoryuken", "Shoryuken");
		fr.Add("Swim", "Swim");
		fr.Add("BreakDance", "BreakDance");
		fr.Add("PushUp", "PushUp");
		fr.Add("Boxe", "Boxe");
		fr.Add("Dab", "Dab");
		fr.Add("Bolt", "Bolt");
		fr.Add("Fever", "Fever");
		fr.Add("Salto", "Salto");

		// German changes only the "Bicycle" entry ("Fahrrad") and keeps every other English trick
		// name.
		de.Add("PopShoveIt", "Pop Shove It");
		de.Add("FreakOllie", "Freak Ollie");
		de.Add("360Flip", "360 Flip");
		de.Add("Superman", "Superman");
		de.Add("Bicycle", "Fahrrad");
		de.Add("Spin", "Spin");
		de.Add("Star", "Star");
		de.Add("360Star", "360 Star");
		de.Add("Bomb", "Bomb");
		de.Add("SkatyBird", "Skaty Bird");
		de.Add("Yoga", "Yoga");
		de.Add("Chill", "Chill");
		de.Add("Angel", "Angel");
		de.Add("Torpedo", "Torpedo");
		de.Add("Kickflip", "Kickflip");
		de.Add("ReverseSalto", "ReverseSalto");
		de.Add("Shoryuken", "Shoryuken");
		de.Add("Swim", "Swim");
		de.Add("BreakDance", "BreakDance");
		de.Add("PushUp", "PushUp");
		de.Add("Boxe", "Boxe");
		de.Add("Dab", "Dab");
		de.Add("Bolt", "Bolt");
		de.Add("Fever", "Fever");
		de.Add("Salto", "Salto");

		// Spanish changes "Star", "360Star" and "Bomb" and keeps the other English trick names.
		es.Add("PopShoveIt", "Pop Shove It");
		es.Add("FreakOllie", "Freak Ollie");
		es.Add("360Flip", "360 Flip");
		es.Add("Superman", "Superman");
		es.Add("Bicycle", "Bicycle Flip");
		es.Add("Spin", "Spin");
		es.Add("Star", "Estrella");
		es.Add("360Star", "360 Estrella");
		es.Add("Bomb", "Bomba");
		es.Add("SkatyBird", "Skaty Bird");
		es.Add("Yoga", "Yoga");
		es.Add("Chill", "Chill");
		es.Add("Angel", "Angel");
		es.Add("Torpedo", "Torpedo");
		es.Add("Kickflip", "Kickflip");
		es.Add("ReverseSalto", "ReverseSalto");
		es.Add("Shoryuken", "Shoryuken");
		es.Add("Swim", "Swim");
		es.Add("BreakDance", "BreakDance");
		es.Add("PushUp", "PushUp");
		es.Add("Boxe", "Boxe");
		es.Add("Dab", "Dab");
		es.Add("Bolt", "Bolt");
		es.Add("Fever", "Fever");
		es.Add("Salto", "Salto");

		// Action labels and tutorial prompts. The upper-case keys ("PUSH", "GRIND", "LAND") are
		// distinct from the mixed-case "Grind" and "Land" added later. Both forms exist side by
		// side because key comparison is case-sensitive.
		en.Add("PUSH", "PUSH");
		en.Add("GRIND", "GRIND");
		en.Add("JUMP", "JUMP");
		en.Add("CHARGE JUMP", "CHARGE JUMP");
		en.Add("LAND", "LAND");
		// The "Tuto" entries are short phrases rather than full sentences. Tuto4 and Tuto6 hold
		// the same English text but are separate keys, so each language can word them differently.
		en.Add("Tuto1", "press");
		en.Add("Tuto2", "hold");
		en.Add("Tuto3", "to jump higher!");
		en.Add("Tuto4", "after a jump press");
		// The three "\n" characters are part of the stored value, which puts two empty lines
		// between the two parts of the text wherever it is rendered with line breaks.
		en.Add("Tuto5", "just before touching ground to\n\n\nGET A BONUS SCORE!");
		en.Add("Tuto6", "after a jump press");
		en.Add("Tuto7", "at the right time to\n\n\na rail");

		// First group where the Arabic table gets Arabic text. Each literal goes through
		// ArabicFixer.Fix once, here, and only the output is stored. A string read back through
		// Get may therefore not equal the source literal written here.
		ar.Add("PUSH", ArabicFixer.Fix("إدفع"));
		ar.Add("GRIND", ArabicFixer.Fix("تزلج"));
		ar.Add("JUMP", ArabicFixer.Fix("إقفز"));
		ar.Add("CHARGE JUMP", ArabicFixer.Fix("إستعد للقفز"));
		ar.Add("LAND", ArabicFixer.Fix("إهبط"));
		// The trailing space inside the literal is passed to ArabicFixer.Fix along with the rest
		// of the text.
		ar.Add("Tuto1", ArabicFixer.Fix("إضغط "));
		ar.Add("Tuto2", ArabicFixer.Fix("إبقى ضاغط"));
		ar.Add("Tuto3", ArabicFixer.Fix("للقفز أعلى!"));
		ar.Add("Tuto4", ArabicFixer.Fix("بعد الضغط على زر القفز "));
		ar.Add("Tuto5", ArabicFixer.Fix("قبل لمس الأرض \n\n\n للحصول على نقاط إضافية!"));
		ar.Add("Tuto6", ArabicFixer.Fix("بعد الضغط على زر القفز "));
		ar.Add("Tuto7", ArabicFixer.Fix("في الوقت المناسب \n\n\n على المسرب "));

		// French adds these keys in a different order from English. Add order has no effect on
		// lookups, which depend only on the key.
		fr.Add("GRIND", "SLIDER");
		fr.Add("PUSH", "POUSSE");
		fr.Add("JUMP", "SAUTER");
		fr.Add("CHARGE JUMP", "CHARGER LE SAUT");
		fr.Add("LAND", "PLAQUER");
		fr.Add("Tuto1", "appuie sur");
		fr.Add("Tuto2", "maintiens enfoncé");
		fr.Add("Tuto3", "pour sauter plus haut!");
		fr.Add("Tuto4", "après un saut appuie sur");
		fr.Add("Tuto5", "juste avant de toucher le sol pour\n\n\n GAGNE UN BONUS DE SCORE!");
		fr.Add("Tuto6", "après un saut appuie sur");
		fr.Add("Tuto7", "juste à temps pour\n\n\nsur un rail");

		// German Tuto5 and Tuto7 are single lines without the embedded "\n\n\n" that en, ar, fr
		// and es use, so their layout can differ from the other languages.
		de.Add("GRIND", "SCHLEIFEN");
		de.Add("PUSH", "PUSH");
		de.Add("JUMP", "HALTEN");
		de.Add("CHARGE JUMP", "HOCHSTEN SPRUNG");
		de.Add("LAND", "LANDEN");
		de.Add("Tuto1", "Pressen Sie");
		de.Add("Tuto2", "Halten Sie");
		de.Add("Tuto3", "um höher zu springen!");
		de.Add("Tuto4", "nach einem Sprung");
		de.Add("Tuto5", "kurz vor der Landung, um Extrapunkte zu bekommen");
		de.Add("Tuto6", "nach einem Sprung");
		de.Add("Tuto7", "zur richtigen Zeit, um über das Geländer zu rutschen");

		// Spanish keeps "GRIND" in English and translates the other action labels.
		es.Add("GRIND", "GRIND");
		es.Add("PUSH", "EMPUJAR");
		es.Add("JUMP", "SALTAR");
		es.Add("CHARGE JUMP", "CARGAR EL SALTO");
		es.Add("LAND", "PLACAR");
		es.Add("Tuto1", "Aprieta");
		es.Add("Tuto2", "Manten presionado");
		es.Add("Tuto3", "para saltar más alto!");
		es.Add("Tuto4", "Después del salto aprieta");
		es.Add("Tuto5", "justo antes de tocar el suelo para\n\n\nY OBTENER UN BONUS!");
		es.Add("Tuto6", "despues de saltar aprieta");
		es.Add("Tuto7", "justo a tiempo para\n\n\n sobre una barandilla");

		// Objective phrases that carry no number themselves. "TricksCorrectly" starts in lower
		// case in every Latin-script table, so it reads as the continuation of text placed before
		// it.
		en.Add("GetScore", "Get a score of");
		en.Add("GetCombo", "Get to combo");
		en.Add("DoItInLessThan", "Do it in less than");
		en.Add("TricksCorrectly", "tricks with GOOD or PERFECT");

		// Arabic objective phrases are fixed at load time like the other Arabic-script entries.
		ar.Add("GetScore", ArabicFixer.Fix("أحصل على نقط من"));
		ar.Add("GetCombo", ArabicFixer.Fix("إعمل على التوالي "));
		ar.Add("DoItInLessThan", ArabicFixer.Fix("افعلها في أقل من"));
		ar.Add("TricksCorrectly", ArabicFixer.Fix("ألعاب بهلوانية جيدة أو رائعة"));

		// The French "GetCombo" value ends in "x" with no trailing space, unlike the English one.
		fr.Add("GetScore", "Fais un score de");
		fr.Add("GetCombo", "Réussi un combo x");
		fr.Add("DoItInLessThan", "Finis en moins de");
		fr.Add("TricksCorrectly", "sauts en BIEN ou PARFAIT");

		// Three of the German values end with a space, and ": " in the first case. That whitespace
		// is part of what Get returns.
		de.Add("GetScore", "Erreiche diese Punktzahl: ");
		de.Add("GetCombo", "Schaff die Combo ");
		de.Add("DoItInLessThan", "Schaff es in weniger als ");
		de.Add("TricksCorrectly", "Tricks mit GUT oder PERFEKT");

		es.Add("GetScore", "Consigue una puntuación de");
		es.Add("GetCombo", "Consigue un combo de");
		es.Add("DoItInLessThan", "Hazlo en menos de");
		es.Add("TricksCorrectly", "veces haciendo BIEN o PERFECTO");

		// Level objectives are added one key at a time across all five tables, with Arabic fixed
		// inline. A new objective therefore needs five Add lines under the same key. Keys are used
		// exactly as written.
		en.Add("M1N03obj1", "Grind the first rail");
		fr.Add("M1N03obj1", "Slide la première barrière");
		de.Add("M1N03obj1", "Rutsch über das erste Geländer");
		es.Add("M1N03obj1", "Grind sobre la primera barandilla");
		ar.Add("M1N03obj1", ArabicFixer.Fix("تزلج على المسرب الأول "));

		en.Add("M1N07obj1", "Jump over the big tree");
		fr.Add("M1N07obj1", "Saute par dessus le grand arbre");
		de.Add("M1N07obj1", "Spring über den großen Baum");
		es.Add("M1N07obj1", "Salta por encima del árbol");
		ar.Add("M1N07obj1", ArabicFixer.Fix("إقفز فوق الشجرة الكبيرة"));

		en.Add("M1N10obj2", "Grind the big bloc");
		fr.Add("M1N10obj2", "Slide le gros bloc");
		de.Add("M1N10obj2", "Rutsch über den großen Block");
		es.Add("M1N10obj2", "Grind sobre el gran bloque");
		ar.Add("M1N10obj2", ArabicFixer.Fix("تزلج على العقبة الكبيرة"));

		en.Add("M1N11obj2", "Jump over the cars");
		fr.Add("M1N11obj2", "Saute au dessus des voitures");
		de.Add("M1N11obj2", "Spring über die Autos");
		es.Add("M1N11obj2", "Salta por encima de los coches");
		ar.Add("M1N11obj2", ArabicFixer.Fix("إقفز فوق السيارات"));

		// The English value ends with a space; Get returns that space too.
		en.Add("M1N13obj1", "Get the 2 batteries ");
		fr.Add("M1N13obj1", "Récupère les 2 piles ");
		de.Add("M1N13obj1", "Hol dir die 2 Batterien");
		es.Add("M1N13obj1", "Consigue dos pilas");
		ar.Add("M1N13obj1", ArabicFixer.Fix("إجمع بطاريتين"));

		en.Add("M1N14obj3", "Jump the mega gap");
		fr.Add("M1N14obj3", "Franchis le méga saut");
		de.Add("M1N14obj3", "Spring über die Mega-Lücke");
		es.Add("M1N14obj3", "Salta el súper obstáculo");
		ar.Add("M1N14obj3", ArabicFixer.Fix("إقفز فوق الفجوة الضخمة"));

		en.Add("M1N15obj1", "Hack the TV Network with a gap");
		fr.Add("M1N15obj1", "Pirate la télévision en sautant l'antenne");
		de.Add("M1N15obj1", "Mach den Riesensprung an der Satellitenschüssel");
		es.Add("M1N15obj1", "Piratea le cadena de televisión saltando por encima de la antena");
		ar.Add("M1N15obj1", ArabicFixer.Fix("إخترق شبكة التلفزيون مع وجود فجوة"));


		// Where an objective includes a count, the count is written into the text of each
		// language, for example 5 here and 6 in the next "red helmets" entry.
		en.Add("M2N01obj1", "Get the 5 red helmets");
		fr.Add("M2N01obj1", "Récupère les 5 casques rouges");
		de.Add("M2N01obj1", "Hol dir die 5 roten Hüte");
		es.Add("M2N01obj1", "Consigue los 5 cascos rojos");
		ar.Add("M2N01obj1", ArabicFixer.Fix("إجمع 5 خوذات حمراء"));

		en.Add("M2N02obj1", "Jump over the sandbox");
		fr.Add("M2N02obj1", "Saute par dessus le bac à sable");
		de.Add("M2N02obj1", "Spring über den Sandkasten");
		es.Add("M2N02obj1", "Salta por encima de la caja de arena");
		ar.Add("M2N02obj1", ArabicFixer.Fix("إقفز فوق صندوق الرمل"));

		en.Add("M2N03obj1", "Grind the soccer's goal");
		fr.Add("M2N03obj1", "Slide sur la cage de foot");
		de.Add("M2N03obj1", "Rutsch über das Fußballtor");
		es.Add("M2N03obj1", "Grind por encima de la portería de fútbol");
		ar.Add("M2N03obj1", ArabicFixer.Fix("تزلج فوق مرمى كرة القدم "));

		en.Add("M2N04obj1", "Get the 6 red helmets");
		fr.Add("M2N04obj1", "Récupère les 6 casques rouges");
		de.Add("M2N04obj1", "Hol dir die 6 roten Helme");
		es.Add("M2N04obj1", "Recupera los 6 cascos rojos");
		ar.Add("M2N04obj1", ArabicFixer.Fix("إجمع 6 خوذات حمراء"));

		en.Add("M2N05obj1", "Convert the try through the rugby posts!");
		fr.Add("M2N05obj1", "Transforme l'essai entre les poteaux de rugby!");
		de.Add("M2N05obj1", "Mach den Sprung durch das Rugby Tor");
		es.Add("M2N05obj1", "Pasa a través de los postes de rugby");
		ar.Add("M2N05obj1", ArabicFixer.Fix("حول إعادة المحاولة من خلال مرمى الرجبي!"));

		// Each language spells out its own count ("2 lights", "2 lampes"); nothing checks that the
		// numbers agree between tables.
		en.Add("M3N01obj2", "Grind the 2 lights in the classrooms");
		fr.Add("M3N01obj2", "Slide les 2 lampes dans les salles de classe");
		de.Add("M3N01obj2", "Rutsch über die 2 Lampen im Klassenzimmer");
		es.Add("M3N01obj2", "Grind por encima de 2 luces en la clase");
		ar.Add("M3N01obj2", ArabicFixer.Fix("تزلج على مصباحين في الفصول الدراسية"));

		en.Add("M3N02obj1", "Grind 3 self-service counters in the cafeteria");
		fr.Add("M3N02obj1", "Slide 3 comptoirs libre-service a la cantine");
		de.Add("M3N02obj1", "Rutsch über die 3 Theken in der Kantine");
		es.Add("M3N02obj1", "Grind por encima de 3 contadores de la cafetería");
		ar.Add("M3N02obj1", ArabicFixer.Fix("تزلج على 3 منصات للخدمة الذاتية في الكافتيريا"));

		en.Add("M3N04obj2", "Get the 5 gold keys");
		fr.Add("M3N04obj2", "Récupère les 5 clefs en or");
		de.Add("M3N04obj2", "Hol dir die 5 goldenen Schlüssel");
		es.Add("M3N04obj2", "Consigue las 5 llaves de oro");
		ar.Add("M3N04obj2", ArabicFixer.Fix("إجمع 5 مفاتيح ذهبية"));

		en.Add("M3N04obj3", "Grind 4 self-service counters in the cafeteria");
		fr.Add("M3N04obj3", "Slide 4 comptoirs libre-service a la cantine");
		de.Add("M3N04obj3", "Rutsch über die 4 Theken in der Kantine");
		es.Add("M3N04obj3", "Grind por encima de 4 contadores de la cafetería");
		ar.Add("M3N04obj3", ArabicFixer.Fix("تزلج على 4 منصات للخدمة الذاتية في الكافتيريا"));

		en.Add("M3N06obj1", "Get the 3 coins");
		fr.Add("M3N06obj1", "Récupère les 3 pièces");
		de.Add("M3N06obj1", "Hol dir 3 Münzen");
		es.Add("M3N06obj1", "Consigue 3 monedas de oro");
		ar.Add("M3N06obj1", ArabicFixer.Fix("إجمع 3 قطع نقدية"));

		en.Add("M3N07obj1", "Get the 10 coins");
		fr.Add("M3N07obj1", "Récupère les 10 pièces");
		de.Add("M3N07obj1", "Hol dir 10 Münzen");
		es.Add("M3N07obj1", "Consigue 10 monedas de oro");
		ar.Add("M3N07obj1", ArabicFixer.Fix("إجمع 10 قطع نقدية"));

		en.Add("M3N08obj1", "Get the 5 coins");
		fr.Add("M3N08obj1", "Récupère les 5 pièces");
		de.Add("M3N08obj1", "Hol dir 5 Münzen");
		es.Add("M3N08obj1", "Consigue 5 monedas de oro");
		ar.Add("M3N08obj1", ArabicFixer.Fix("إجمع 5 قطع نقدية"));

		en.Add("M3N09obj1", "Find the hidden classroom");
		fr.Add("M3N09obj1", "Trouve la salle de classe cachée");
		de.Add("M3N09obj1", "Finde das geheime Klassenzimmer");
		es.Add("M3N09obj1", "Encuentra la clase secreta");
		ar.Add("M3N09obj1", ArabicFixer.Fix("أعثر على الفصول الدراسية المخفية"));

		// Short labels. "Land" and "Grind" are distinct from "LAND" and "GRIND" above because keys
		// are case-sensitive. The Arabic values for "Land" and "LAND" are built from the same
		// literal, and so are those for "Grind" and "GRIND".
		en.Add("Cupcakes", "cupcakes");
		en.Add("Get", "Get");
		en.Add("Land", "Land");
		en.Add("Grind", "Grind");
		en.Add("Rails", "rails");
		en.Add("Free", "Free");

		ar.Add("Cupcakes", ArabicFixer.Fix("الكعك"));
		ar.Add("Get", ArabicFixer.Fix("أحصل"));
		ar.Add("Land", ArabicFixer.Fix("إهبط"));
		ar.Add("Grind", ArabicFixer.Fix("تزلج"));
		ar.Add("Rails", ArabicFixer.Fix("المسارب"));
		ar.Add("Free", ArabicFixer.Fix("حرر"));

		fr.Add("Cupcakes", "cupcakes");
		fr.Add("Get", "Ramasse");
		fr.Add("Land", "Plaque");
		fr.Add("Grind", "Slide");
		fr.Add("Rails", "rails");
		fr.Add("Free", "Gratuit");

		de.Add("Cupcakes", "cupcakes");
		de.Add("Get", "Hol dir");
		de.Add("Land", "Lande");
		de.Add("Grind", "Schleife");
		de.Add("Rails", "Geländer");
		de.Add("Free", "Kostenlos");

		es.Add("Cupcakes", "cupcakes");
		es.Add("Get", "Consigue");
		es.Add("Land", "Aterriza");
		es.Add("Grind", "Grind");
		es.Add("Rails", "barandillas");
		es.Add("Free", "Gratis");

		// Each of the following entries is added to all five tables together, with the Arabic
		// value passed through ArabicFixer.Fix inline.
		en.Add("Pause", "Pause");
		fr.Add("Pause", "Pause");
		de.Add("Pause", "Pause");
		es.Add("Pause", "Pausa");
		ar.Add("Pause", ArabicFixer.Fix("وقفة"));

		// The key stays "Loterie" in every table, while the English display text is "Fair".
		en.Add("Loterie", "Fair");
		fr.Add("Loterie", "Loterie");
		de.Add("Loterie", "Tombola");
		es.Add("Loterie", "Lotería");
		ar.Add("Loterie", ArabicFixer.Fix("معرض"));

		// Reward messages, one key per kind of reward: trick, hat, board and character.
		en.Add("WonTrick", "You won a new trick!");
		fr.Add("WonTrick", "Tu as gagne une nouvelle figure !");
		de.Add("WonTrick", "Du hast einen neuen Trick gelernt!");
		es.Add("WonTrick", "Ganaste una nueva figura");
		ar.Add("WonTrick", ArabicFixer.Fix("لقد حصلت على لعبة بهلوانية جديدة!"));

		en.Add("WonHat", "You won a new hat!");
		fr.Add("WonHat", "Tu as gagne un nouveau chapeau !");
		de.Add("WonHat", "Du hast einen neuen Helm gewonnen!");
		es.Add("WonHat", "Ganaste un nuevo sombrero");
		ar.Add("WonHat", ArabicFixer.Fix("لقد حصلت على قبعة جديدة!"));

		en.Add("WonBoard", "You won a new board!");
		fr.Add("WonBoard", "Tu as gagne un nouveau skateboard !");
		de.Add("WonBoard", "Du hast ein neues Board gewonnen!");
		es.Add("WonBoard", "Ganaste un nuevo skateboard");
		ar.Add("WonBoard", ArabicFixer.Fix("لقد حصلت على لوح تزلج جديد!"));

		en.Add("WonChar", "You won a new character!");
		fr.Add("WonChar", "Tu as gagne un nouveau personnage !");
		de.Add("WonChar", "Du hast eine neue Figur bekommen!");
		es.Add("WonChar", "Ganaste un nuevo personaje");
		ar.Add("WonChar", ArabicFixer.Fix("لقد حصلت على شخصية جديدة!"));

		// Shown text for the consolation prize in each language; as with every entry, Get resolves
		// only this exact key.
		en.Add("ConsolationPrize", "Consolation Prize");
		fr.Add("ConsolationPrize", "Prix de consolation");
		de.Add("ConsolationPrize", "Trostpreis");
		es.Add("ConsolationPrize", "Premio de consolación");
		ar.Add("ConsolationPrize", ArabicFixer.Fix("جائزة ترضية"));

		// The "\n\n" in each value puts a blank line between the question and the offer.
		en.Add("PopupFair", "Not satisfied?\n\nWatch a video and try again for free!");
		fr.Add("PopupFair", "Déçu par le résultat ?\n\nRegarde une vidéo maintenant et relance la loterie gratuitement !");
		de.Add("PopupFair", "Unzufrieden? \n\nDann schau noch ein Video und du hast einen weiteren, kostenlosen Versuch!");
		es.Add("PopupFair", "Decepcionado?\n\nMira un vídeo y vuelve a intentarlo gratis!");
		ar.Add("PopupFair", ArabicFixer.Fix("غير راض؟ \n\n شاهد الفيديو وحاول مرة أخرى مجانا!"));

		// Separate keys exist for the Google Play text ("PopupGPS") and the Game Center text
		// ("PopupGC"), so each service has its own message.
		en.Add("PopupGPS", "Please go to the options menu and activate GooglePlay services, it will only take a few seconds.");
		fr.Add("PopupGPS", "Merci d'activer les services Google Play via le menu d'options. Ca ne prendra que quelques secondes.");
		de.Add("PopupGPS", "Bitte geh zu den Einstellungen und aktiviere die \"Google Play\"-Dienste. Das dauert nur ein paar Sekunden. ");
		es.Add("PopupGPS", "Por favor abre las opciones y activa GooglePlay, solo te tomará unos segundos.");
		ar.Add("PopupGPS", ArabicFixer.Fix("يرجى الدخول إلى قائمة الخيارات وتفعيل جوجل بلاي "));

		en.Add("PopupGC", "Please go to the options menu and activate Game Center, it will only take a few seconds.");
		fr.Add("PopupGC", "Merci d'activer les services Game Center via le menu d'options. Ca ne prendra que quelques secondes.");
		de.Add("PopupGC", "Bitte geh zu den Einstellungen und aktiviere die \"Game Center\"-Dienste. Das dauert nur ein paar Sekunden.");
		es.Add("PopupGC", "Por favor abre las opciones y activa Game Center, solo te tomará unos segundos.");
		ar.Add("PopupGC", ArabicFixer.Fix("يرجى الدخول إلى قائمة الخيارات وتفعيل جيم سنتر "));

		// Text for the video offer in each language.
		en.Add("LabelPopupVideo", "Watch a video now and get a free ticket to the lottery!");
		fr.Add("LabelPopupVideo", "Regarde une vidéo et tourne gratuitement la roue de la loterie !");
		de.Add("LabelPopupVideo", "Schau dir jetzt ein Video an und du bekommst ein Frei-Ticket für das Glücksrad.");
		es.Add("LabelPopupVideo", "Mira un vídeo ahora y obtén un billete de lotería gratis.");
		ar.Add("LabelPopupVideo", ArabicFixer.Fix("شاهدة الفيديو الآن لتحصل على تذكرة مجانية في اليانصيب!"));

		en.Add("LabelLoterie", "You just got a free ticket to the fair! Go on and try your luck!");
		fr.Add("LabelLoterie", "Tu as gagné un ticket gratuit pour la loterie ! Tente ta chance tout de suite !");
		de.Add("LabelLoterie", "Du hast ein Freilos bekommen! Versuch dein Glück und dreh am Rad!");
		es.Add("LabelLoterie", "Acabas de obtener un billete de lotería gratis! Ve y prueba tu suerte!");
		ar.Add("LabelLoterie", ArabicFixer.Fix("لقد حصلت على تذكرة مجانية! إذهب إلى المعرض وجرب حظك!"));

		// The Arabic value is shorter than the other four and holds less text. Get returns it as
		// stored.
		en.Add("PopupDownload", "You need to download the new levels to continue to play. Don't worry, it's free! Be sure to have an internet connection to continue.");
		fr.Add("PopupDownload", "Tu dois télécharger les nouveaux niveaux pour continuer à jouer. Ne t'inquiète pas, c'est gratuit. Ta connexion internet doit être activée pour continuer.");
		de.Add("PopupDownload", "Um weiterzuspielen, musst du die neuen Level herunterladen. Keine Angst, alles ist kostenlos. Du brauchst nur eine Internetverbindung, um fortzufahren.");
		es.Add("PopupDownload", "Tienes que descargar los nuevos niveles para continuar a jugar. No te preocupes, es gratis! Asegúrate de tener internet para continuar.");
		ar.Add("PopupDownload", ArabicFixer.Fix("تحتاج إلى تحميل مستويات جديدة لمواصلة اللعب. لا تقلق"));

		// Connection-error text for the download step.
		en.Add("PopupDownloadError", "You need an internet connection to continue. Please connect your device to Wi-Fi or your 3G or 4G network.");
		fr.Add("PopupDownloadError", "Tu as besoin d'une connexion internet pour continuer. Connecte-toi au Wi-Fi ou à la 3G ou 4G.");
		de.Add("PopupDownloadError", "Du brauchst eine Internetverbindung, um fortzufahren. Stelle eine Verbindung mit einem Wlan oder einem mobilen Netz her.");
		es.Add("PopupDownloadError", "Necesitas una conexión internet para continuar. Por favor conéctate al wifi o activa tu 3G o 4G.");
		ar.Add("PopupDownloadError", ArabicFixer.Fix("تحتاج إلى اتصال بالإنترنت للمتابعة. الرجاء توصيل الجهاز إلى خدمة الواي فاي الخاص بك أو شبكة الجيل الثالث أو الرابع."));


		// The Arabic entries for "OK", "GOOD" and "PERFECT" are plain Latin strings and skip
		// ArabicFixer.Fix, so Arabic mode shows the English words.
		en.Add("OK", "OK");
		fr.Add("OK", "OK");
		de.Add("OK", "OKAY");
		es.Add("OK", "OK");
		ar.Add("OK", "OK");

		en.Add("GOOD", "GOOD");
		fr.Add("GOOD", "BIEN");
		de.Add("GOOD", "SEHR GUT");
		es.Add("GOOD", "BIEN");
		ar.Add("GOOD", "GOOD");

		// The exclamation marks belong to the values, not the key: Get("PERFECT") returns
		// "PERFECT!" in English and "PERFEKT!!" in German.
		en.Add("PERFECT", "PERFECT!");
		fr.Add("PERFECT", "PARFAIT!");
		de.Add("PERFECT", "PERFEKT!!");
		es.Add("PERFECT", "PERFECTO!");
		ar.Add("PERFECT", "PERFECT!");


		// Label text for the normal-only notice.
		en.Add("OnlyNormal", "normal mode only");
		fr.Add("OnlyNormal", "uniquement en mode normal");
		de.Add("OnlyNormal", "nur normale Schwierigkeit");
		es.Add("OnlyNormal", "Solo en modo normal");
		ar.Add("OnlyNormal", ArabicFixer.Fix("الوضع العادي فقط"));

		// Message suggesting the easy difficulty, in each language.
		en.Add("ChangeMode", "Is the game too hard? Try the easy mode! Just push the button below.");
		fr.Add("ChangeMode", "Est-ce que le jeu est un peu dur ? Essaie le mode facile ! Appuie sur le bouton ci-dessous pour changer de mode de difficulté.");
		de.Add("ChangeMode", "Ist das Spiel zu schwer für dich? Versuch mal den leichten Schwierigkeitsgrad! Drück einfach den Knopf unten, um den Schwierigkeitsgrad zu ändern.");
		es.Add("ChangeMode", "¿El juego es demasiado difícil? ¡Intenta el modo fácil! Solo aprieta el botón aquí abajo.");
		ar.Add("ChangeMode", ArabicFixer.Fix("هل اللعبة صعبة جدا؟ جرب الطريقة السهلة! ما عليك سوى إن تضغط على الزر أدناه."));

		// The difficulty names use lower-case keys, "easy" and "normal". A caller passing "Easy"
		// or "Normal" would not find them.
		en.Add("easy", "easy");
		fr.Add("easy", "facile");
		de.Add("easy", "leicht");
		es.Add("easy", "fácil");
		ar.Add("easy", ArabicFixer.Fix("سهل"));

		en.Add("normal", "normal");
		fr.Add("normal", "normal");
		de.Add("normal", "normal");
		es.Add("normal", "normal");
		ar.Add("normal", ArabicFixer.Fix("عادي"));


		// Labels for the cupcake offers, with the Arabic version fixed at load time.
		en.Add("TimerUpX2",  "Cupcakes x2" );
		fr.Add("TimerUpX2",  "Cupcakes x2");
		de.Add("TimerUpX2",  "Cupcakes x2");
		es.Add("TimerUpX2",  "Cupcakes x2");
		ar.Add("TimerUpX2", ArabicFixer.Fix("الكعك 2x"));

		en.Add("TimerUpRecup", "Collect your cupcakes");
		fr.Add("TimerUpRecup", "Collecter mes cupcakes" );
		de.Add("TimerUpRecup", "Holen Sie sich meine Cupcakes");
		es.Add("TimerUpRecup", "Recupera los cupcakes");
		ar.Add("TimerUpRecup", ArabicFixer.Fix("إجمع الكعك الخاص بك"));

		// The key exists in every table, so looking it up never throws.
		en.Add("untilNew", string.Empty);
		fr.Add("untilNew", string.Empty);
		de.Add("untilNew", string.Empty);
		es.Add("untilNew", string.Empty);
		ar.Add("untilNew", string.Empty);

		// The sale question is split into three fragments. The spaces and the "?\n" at their edges
		// are part of the stored values. If joined as VenteObj1, an item name, VenteObj2, a price
		// and VenteObj3, the English result reads "Do you want to buy X?\nIt costs N cupcakes!".
		en.Add("VenteObj1", "Do you want to buy " );
		fr.Add("VenteObj1", "Veux tu acheter " );
		de.Add("VenteObj1", "Sie kaufen möchten: " );
		es.Add("VenteObj1", "Quieres comprar " );
		ar.Add("VenteObj1", ArabicFixer.Fix("هل تريد ان تشتري"));

		en.Add("VenteObj2", "?\nIt costs " );
		fr.Add("VenteObj2", "?\nSon prix est de " );
		de.Add("VenteObj2", "?\nDer Pries ist ");
		es.Add("VenteObj2", "?\nSu precio es de" );
		ar.Add("VenteObj2", ArabicFixer.Fix("؟\n التكاليف"));

		en.Add("VenteObj3", " cupcakes!" );
		fr.Add("VenteObj3", " cupcakes!" );
		de.Add("VenteObj3", " Cupcakes!" );
		es.Add("VenteObj3", " cupcakes!" );
		ar.Add("VenteObj3", ArabicFixer.Fix(" الكعك!"));

		// Two fragments meant to surround an item name. The second starts with ". " so that it
		// follows the name directly.
		en.Add("PasVente1", "You don't have enough cupcakes to buy ");
		fr.Add("PasVente1", "Tu n'as pas assez de cupcakes pour acheter ");
		de.Add("PasVente1", "Sie haben nicht genug Cupcakes zu kaufen: ");
		es.Add("PasVente1", "No tienes suficientes cupcakes para comprar ");
		ar.Add("PasVente1", ArabicFixer.Fix("لا يوجد لديك ما يكفي من الكعك للشراء "));

		en.Add("PasVente2", ". Come back when you have more cupcakes!");
		fr.Add("PasVente2", ". Reviens quand tu auras plus de cupcakes!");
		de.Add("PasVente2", ". Kommen Sie zurück, wenn Sie mehr Cupcakes haben." );
		es.Add("PasVente2", ". Vuelve cuando tengas más cupcakes!" );
		ar.Add("PasVente2", ArabicFixer.Fix("إرجع عندما يكون لديك المزيد من الكعك!"));

		// The "\n" splits the question from the request onto two lines.
		en.Add("RateGame", "Do you like the game?\nPlease take the time to rate us!");
		fr.Add("RateGame", "tu aimes le jeu?\nDonne une note sur le store!");
		de.Add("RateGame", "Mögen Sie das Spiel? \nBitte nehmen Sie sich die Zeit, uns zu bewerten!");
		es.Add("RateGame", "Te gusta el juego?\nPor favor tómate tu tiempo para evaluarnos!");
		ar.Add("RateGame", ArabicFixer.Fix("هل تحب لعبة؟ \n الرجاء تأخذ من الوقت لتقييم بنا!"));

		// Label for locked items; each language stores its own wording.
		en.Add("Lock", "Locked");
		fr.Add("Lock", "Bloque" );
		de.Add("Lock", " Verschlossen");
		es.Add("Lock", "Bloqueado" );
		ar.Add("Lock", ArabicFixer.Fix("مغلق"));

		// English and Arabic entries of this group are added before French, German and Spanish.
		// Add order doesn't matter; only the key does.
		en.Add("PubAchat1", "Unlock everything!" );
		en.Add("PubAchat2", "No ads" );
		en.Add("PubAchat3", "All levels" );
		en.Add("PubAchat4", "All characters" );
		en.Add("PubAchat5", "And even more" );
		ar.Add("PubAchat1", ArabicFixer.Fix("فتح كل شيء!"));
		ar.Add("PubAchat2", ArabicFixer.Fix("بدون إعلانات"));
		ar.Add("PubAchat3", ArabicFixer.Fix("جميع المستويات"));
		ar.Add("PubAchat4", ArabicFixer.Fix("جميع الشخصيات"));
		ar.Add("PubAchat5", ArabicFixer.Fix("وحتى اكثر"));

		fr.Add("PubAchat1", "Debloque tout!" );
		fr.Add("PubAchat2", "Aucune pub" );
		fr.Add("PubAchat3", "Tous les niveaux" );
		fr.Add("PubAchat4", "Tous les personnages" );
		fr.Add("PubAchat5", "Et encore plus!" );

		// German keeps "Unlock everything!" in English and translates the other four lines.
		de.Add("PubAchat1", "Unlock everything!" );
		de.Add("PubAchat2", "Keine Werbung" );
		de.Add("PubAchat3", "Alle Ebenen" );
		de.Add("PubAchat4", "Alle Zeichen" );
		de.Add("PubAchat5", "Und noch mehr" );

		// Spanish stores these lines in capitals. Get returns the casing exactly as written here.
		es.Add("PubAchat1", "DESBLOQUEA TODO!" );
		es.Add("PubAchat2", "NO MAS ANUNCIOS" );
		es.Add("PubAchat3", "TODOS LOS NIVELES" );
		es.Add("PubAchat4", "TODOS LOS PERSONAJES" );
		es.Add("PubAchat5", "Y AUN MAS!" );

		// Last additions in Init. Lookups of any key in this method succeed only once Init has run
		// this far.
		en.Add("NewLevels", "New levels coming soon" );
		de.Add("NewLevels", "Noch mehr Angelo Spiele und Videos gibt es auf kidsportal.example" );
		fr.Add("NewLevels", "Bientot de nouveaux niveaux" );
		es.Add("NewLevels", "Pronto nuevos niveles" );
		ar.Add("NewLevels", ArabicFixer.Fix("مستويات جديدة ستأتي قريبا"));
	}
}
