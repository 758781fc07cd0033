/*
 * Holds the browser's shared settings as public static fields: branding flags and titles, local
 * page names, service URLs built from host names, two data file names, two site lists and menu
 * switches. None of the fields is const or readonly, so any code can reassign them at run time.
 * Static initializers run in declaration order, so each host field must stay above the URL built
 * from it.
 */
using System;
using System.Drawing;

public static class Constants
{
    public static bool COBRAND = false;
    public static string COBRAND_IMAGE = "brand.bmp";
    public static string COBRAND_TITLE = "My Kids Browser";
    public static String CUSTOMER_SERVICE_EMAIL = "customerservice@safebrowse-vendor.example";
    public static string LOCAL_HOME = "localHome.html";
    /// <summary>
    /// Reading any member of this class first runs all of its initializers, including this resource
    /// load. If the load throws, the exception surfaces as a TypeInitializationException on that
    /// first access.
    /// </summary>
    public static Bitmap LOCAL_HOME_ICON = Web_Browser.Properties.Resources.boyAndWorldButton46x47;
    public static String LOCAL_IMAGINE = "localImagine.html";

    public static String IMAGINE_URL_HOST = "imagine.safebrowse-vendor.example";
    public static String IMAGINE_URL = "http://" + IMAGINE_URL_HOST;
    
    public static String KIDSEMAIL_URL_HOST = "kidsemail.org";
    public static String KIDSEMAIL_URL = "http://kids." + KIDSEMAIL_URL_HOST+"?src=mkb";

    public static String PORTAL_URL_HOST = "portal.safebrowse-vendor.example";
    public static String PORTAL_URL = "http://" + PORTAL_URL_HOST;

    public static String MASTER_URL_HOST = "www.safebrowse-vendor.example";
    public static String MASTER_URL = "http://" + MASTER_URL_HOST;

    public static String INI_FILE = "xEfdd.dll";
    public static String USER_FILE = "usfdd.dll";

    /// <summary>
    /// PORTAL_URL and IMAGINE_URL are read when this array is built, so they must be initialized
    /// above it. Reassigning either field later leaves the array entries unchanged.
    /// </summary>
    public static String[] DEFAULT_SITES = { "http://www.disney.com",
                                             "http://www.mcgruff.com",
                                             "http://www.nickjr.com",
                                             "http://www.pbskids.org",
                                             "http://www.funbrain.com",
                                             "http://www.timeforkids.com/TFK/",
                                             "http://www.kids.yahoo.com/",
                                             "http://www.lego.com",
                                             "http://www.howstuffworks.com",
                                             "http://funschool.kaboose.com",
                                             "http://www.safebrowse-vendor.example",
                                             "http://artist-games.example/",
                                             PORTAL_URL,
                                             "http://www.sesamestreet.com",
                                             IMAGINE_URL,
                                             "http://www.kidsemail.org"
                                            };


    /// <summary>
    /// Entries are full URL strings that include the scheme, so the http and https forms of one
    /// site appear as separate entries. Some entries also carry a path.
    /// </summary>
    public static String[] APPROVED_SITES = { "http://www.dictionary.com/",
                                              "http://www.thesaurus.com/",
                                              "http://s3.amazonaws.com/kmail_user_attachment",
                                              "http://s3.amazonaws.com/kmail_inline_attachment",
  
                                              "http://tts-api.com",
                                              "http://nces.ed.gov/",
                                              "http://www.paypal.com/",
                                              "https://www.paypal.com/",
                                              "http://www.kidsemail.org",
                                              "http://kids.kidsemail.org",
                                              "http://parent.kidsemail.org",
                                              "http://www.kmail.org",
                                              "http://kidsemail.uservoice.com",
                                              "http://uservoice.com",
                                              "http://cdn.uservoice.com"
                                            };
    public static String REFERENCE_GUIDE_URL = "http://www.safebrowse-vendor.example/docs/referenceGuide.php";
    public static String FAQ_URL = "http://www.safebrowse-vendor.example/docs/faqs.php";
    public static String REPORT_BUGS_URL = "http://www.safebrowse-vendor.example/report_bugs_or_suggestions.php";

    public static bool SHOW_BUG_USER_DETAILS = true;
    public static Boolean SHOW_BROWSER_AS_GIFT_MENU_ITEM = true;
    public static Boolean SHOW_ABOUT_MENU_ITEM = true;

}
