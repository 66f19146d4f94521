/*
 * Wraps text or HTML fragments in a complete styled page, in one of two forms. The normal form has
 * justified text. The error form has centered text after an inline icon. Both are string extension
 * methods that fill the single {0} slot of a constant template through string.Format.
 */
namespace tvMate.Util
{
    public static class HtmlHelper
    {
        /// <summary>
        /// Template for normal content. Every element gets 120% line height and a transparent
        /// background, so the host view's background shows through, plus justified grey #707070
        /// text. Braces around CSS rules are doubled because string.Format treats single braces as
        /// placeholders: {{ and }} come out as literal { and }, and {0} receives the body.
        /// </summary>
        private const string HtmlBodyFormat =
                "<html><head>\r\n" +
                "<style type=\"text/css\">\r\n" +
                "*{{\r\n" +
                "line-height:120%;\r\n" +
                "background-color:transparent;\r\n" +
                "text-align:justify;\r\n" +
                "color:#707070;\r\n" +
                "}}\r\n" +
                "</style>\r\n" +
                "<body>\r\n" +
                "{0}\r\n" +
                "</body>\r\n" +
                "</html>";

        /// <summary>
        /// Error template with the same base style but centered text. An img rule makes images 30px
        /// wide, aligns them to the middle of the text and leaves 20px to their right, so the icon
        /// sits inline before the message. The icon is a PNG embedded as a base64 data URI, so it
        /// needs no separate image file or network request.
        /// </summary>
        private const string HtmlErrorBodyFormat =
                "<html><head>\r\n" +
                "<style type=\"text/css\">\r\n" +
                "*{{\r\n" +
                "line-height:120%;\r\n" +
                "background-color:transparent;\r\n" +
                "text-align:center;\r\n" +
                "color:#707070;\r\n" +
                "}}\r\n" +
                "img {{\r\n" +
                "  vertical-align:middle;\r\n" +
                "  width:30px;\r\n" +
                "  margin-right:20px;\r\n" +
                "}}\r\n" +
                "</style>\r\n" +
                "<body>\r\n" +
                "<img src=\"data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAQAAAAEACAMAAABrrFhUAAACH1BMVEUAAABwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHBwcHDs6PCUAAAAtHRSTlMAAQIDBAUGBwgJCgsMDQ4PEBESExQVFhcYGRobHB0eHyEiIyQlJicoKSorLC0uLzAxMjM1Njc4OTo7PD0+P0BBQkNERUZHS01OT1BRUlRVVldYWVtcXV5fYWJjZGdoa2xtb3Bxc3R1d3h5e3x+f4CChYaIiYuMjo+RkpSVl5iam52eoKKjpaiqq62vsLK0tbe5ury+wMHFx8jKzM7P0dPV19na3uDi5Obo6evt7/Hz9ff5+/1cQZTXAAAILElEQVQYGe3BiWMU5R0G4Hdms7uYDSEo4YghtmCUgBy2BRG8QGzx4lSQ0iqHIErAtnIpEiFVQFAMfIAhkAAxQEgg2WXfP7AeVEGSnd/MfN/sHPs8qKioqKioqKioqAhY447bvOvW9gYkTfN53ufcdCRJ9is+oD2DxJh+iyMYnIaEWMCRFecjEeZyVHOQABMKHFVhAmLP6mEJ3Rbibh1LWoeYqy6ypOJDiLc9dPAJYq2ejiYgzo7T0XHE2HQKTEN8dVKgE7G1gCLzEVNWH0X6LMTTaxR6FbFUNUShoSrE0XsUexcxVF2kWLEa8bOXLuxB7NTTlXrEzdd05Thi5nG6NB3xcoEudSJWFtC1BYgR6xpd67MQH6/Tg9cQG+khejBUhbjYRE/eQ0zkivSkWI142EeP9iIW6ulZPeLgBD37GjHQTB8eR/R10YcLiLxn6MsCRJx9jb5csxBtb9Cn1xFp6SH6NJRGlG2mb5sQYbkifSvmEF37qcE+RNZEalGPqDpBLU4gopqpSTOiqYuadCGSFlKbZxBB9nVqc81G9LxJjd5A5KSHqdFQGlGzhVptRsTkitSqmEO0HKBm+xEpk6jdRETJSWp3AhHyBA1oRnRcpAFdiIxnacRCRIR9nUZctxENK2jIm4iE9DANGU4jCrbSmC2IgBzNKeYQfp/SoAMIvUk0ahLC7hsadRIh9yQNewLhdpGGXUSoLaJxzyLE7Bs07rqN8FrJ0ob+loGDzPJhlrYCoZUeZkkXcxDIdbGk4TTC6n2WlM9CJHObJW1FSNWwtE8gtIul5RBOn7G09RBaz9I+RShNpoONEHqXDiYhjL6lg60Q2kEH3yCEZtBJK4T+TSdPInwu0cleCB2kk4sIncV01Aahr+hoEULGvkFHxyB0io5u2AiXVXTWAaHv6WwlQiWdp7MLELpKZ8NphMk2CvRCaIAC7yNEaigxCKEiJWoQHgcpUYQQRT5DaEymDGQsykxGWJyijAWRFGW+RUi0UCgFkQyFZiAcuimUhshDFLqEUHiOUmMgUkupxQgBu59SNRB5hFI3bJTfaoqNh8hkiq1C2WXyFJsIkccolk+j3LZTrhEizZTbhjIbSxemQWQ2XahBeX1OF1ogMp8uHERZTaEbT0PkBboxGeV0im4shMhf6cYplFELXVkKkZV0pQXl001XlkNkA13pRtk8T3fWQGQz3XkOZWL3052NENlJd/ptlMdqurQFInvo0iqURSZPl1oh0kaX8mmUwwd0aw9EjtGt7SiDsXStDSKn6dpYBO8QXTsKkS669jkC10D3OiDyA92bgqB9R/c6IXKb7p1CwGbSg16I0IsWBMrqoQcDkLDoRTcC9QK9KELCpifPI0B2Pz2BRBU96bcRnDX0xoJAlt6sRmAyeXqTgkCO3uQzCMoOepSGwDh69AECUkuvxkBgAr0ai2Acolc1EGigV4cQiAZ6Nh4Cf6BnDQhCBz2bCIEZ9Ow7BGAmvWuEwDx61wLjrB5690cILKR33RZMe5E+tEBgKX14AYbZN+nDPAi8Sh/6bZi1ln4shMBa+rEGRmXy9GMJBP5BP/IZmPQhfVkOgW30ZQcMqqU/qyHwMf2phTlt9GcjBA7Qn0Mw5lH6tAUC7fSpAaZ00KdWCJykTx0wZBb92gOBc/RrJoywLtOvNgj00K8eCya8RN+OQuAGfXsRBtg36VsHBPL07aYN/d6if50QoAZroV2mQP964cyiBvkMdPuIGgzAWYo6fAjNaqlDEc4y1KIWen1BLarhaBa1aINWjdTjqA0HNdeox6PQ6TQ1ubmqoTozqlzT9jvUpAMaPcUImgVtrMuMoMsWdFnCSHoJmtgDjKSbNvR4mxH1FrTIFhhRhQx02MnI+ggajGOE1cK/w4ywL+BbIyOtEX6dYaSdhk+zGXFPwRfrCiPusgU/ljLylsAHe4CRN2DDu3WMgbfhWbbAGChk4VUrY2EnPBpH/frmpVBCal4f9RsHb45Qu94MHGR6qd1heDKV+k2Do2nUrxFeKGp3GwJD1O4MPJhD/c5D4Dz1mw3XrCvUT0FAUb8rFtx6mQYoCCgasBQupQZogIKAogEDNtxZTxMUBBRNWAdXsgWaoCCgaEIhCzd20QgFAUUjWuFCHc1QEFA0YxzkjtAMBQFFM45ArImGKAgoGjIVUoqGKAgoGnIGQnNoioKAoilzIGJdpSkKAoqmXLEgsYzGKAgoGvMyBFKDNEZBQNGYgRScvUNzFAQUzVkPR9kCzVEQUDSnkIWTXTRIQUDRoFY4qKNJCgKKJtWhtHaapCCgaNIRlNREoxQEFI1qQilnaZSCgKJRCiXMpVkKAopmzcGorKs0S0FA0ayrFkbzCg1TEFA0bBlGkRqkYQoCioYNpjCyDTRNQUDRtHcwojF3aFonBDppWiGLkeymcXkLjqw8jduFEdQxAE/D0Z8YgDo86L8MwGAdHNTdYgDa8YDHGIjhFXXpEupWDDMQTfi9c0yUs/ideUyYubiP1cuEuWrhXq8wcZbhHqlBJs5gCr/5OxNoA3415g4T6M4Y/N/HTKTduGs8E6oOv2hnQh3BzyYwsR7BTw4wsfbjR1VMrmIVgL8wwf4MYDcTbBeAHibYJQBMNMBmotmoYqKlACYagD4m2A8A/sME+xeAxUywRQCyTLAMftTOxDqMnzQxsabiZ8eZUMfwi4eZTMWHcdcaJtIq/OpLJlA7fmOfZeIoG/dIHWXCfGnjPtYmJso/8YApnUyM7ydhJC1nmAinZ2A0uWX7+hhrfXuX5eAglY6tFCoqKioqKioqKiru+h8Qu2oiXrrZSwAAAABJRU5ErkJggg==\" />\r\n" +
                "{0}\r\n" +
                "</body>\r\n" +
                "</html>";

        public static string ToHtmlBody(this string body)
        {
            // The body is inserted unchanged, so any markup in it is rendered. Braces in the body
            // are left alone, because only the template is parsed as a format string.
            return string.Format(HtmlBodyFormat, body);
        }

        public static string ToHtmlErrorBody(this string body)
        {
            // Example: "Network error".ToHtmlErrorBody() yields the error page with that text
            // centered after the icon.
            return string.Format(HtmlErrorBodyFormat, body);
        }
    }
}
