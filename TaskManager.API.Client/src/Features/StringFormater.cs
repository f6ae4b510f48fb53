using System;
using System.Collections.Generic;
using System.Linq;

namespace TaskManager.API.Client.Features
{
    public static class StringFormater
    {
        public static string GetCommentMarkup(string comment)
        {
            string[] splitedComment = comment.Split('\n');

            List<string> sLinesPreformat = new List<string>();

            bool liStart = false;

            foreach (string sLine in splitedComment)
            {
                // Tags are tested on the line trimmed of spaces, CR and LF; the length checks keep
                // Substring in range for lines shorter than the tag.
                bool isUlOpen = sLine.Trim(new char[] { '\n', '\r', ' ' }).Count() > 3 &&
                                sLine.Trim(new char[] { '\n', '\r', ' ' }).Substring(0, 4) == "<ul>";

                bool isUlClose = sLine.Trim(new char[] { '\n', '\r', ' ' }).Count() > 4 &&
                                sLine.Trim(new char[] { '\n', '\r', ' ' }).Substring(sLine.Trim(new char[] { '\n', '\r', ' ' }).Length - 5) == "</ul>";

                if (liStart == false)
                {
                    // List mode stays on from an opening line until a closing line. A line holding
                    // both tags is taken as the opening, so list mode continues after it.
                    liStart = sLine.Trim(new char[] { '\n', '\r', ' ' }).Count() > 3 &&
                              sLine.Trim(new char[] { '\n', '\r', ' ' }).Substring(0, 4) == "<ul>";
                }

                if (liStart)
                {
                    if (isUlOpen)
                    {
                        sLinesPreformat.Add(sLine.Trim(new char[] { ' ', '\n' }) + "\n");
                    }
                    else if (isUlClose)
                    {
                        sLinesPreformat.Add(sLine.Trim(new char[] { ' ', '\n' }) + "\n");
                        liStart = false;
                    }
                    else if (sLine.Trim(new char[] { '\n', '\r', ' ' }).Count() > 6 &&
                        sLine.Trim(new char[] { '\n', '\r', ' ' }).Substring(sLine.Trim(new char[] { '\n', '\r', ' ' }).Length - 5) == "</li>")
                    {
                        sLinesPreformat.Add(sLine.Trim(new char[] { '\n', '\r', ' ' }) + "\n");
                    }
                    else
                    {
                        sLinesPreformat.Add("<li> " + sLine.Trim(new char[] { '\n', '\r', ' ' }) + " </li> \n");
                    }
                }
                else if (sLine.Trim(new char[] { '\n', '\r', ' ' }).Count() > 6 &&
                    sLine.Trim(new char[] { '\n', '\r', ' ' }).Substring(sLine.Trim(new char[] { '\n', '\r', ' ' }).Length - 6) == "<br />")
                {
                    sLinesPreformat.Add(sLine);
                }
                else
                {
                    sLinesPreformat.Add(sLine + " <br />");
                }
            }

            // Rejoining with newlines and then splitting on spaces and newlines yields single
            // words, so links are detected word by word.
            string[] splitedCommentPreformat = sLinesPreformat
                .Aggregate((i, j) => i.Trim('\n') + "\n" + j)
                .Split(new char[] { ' ', '\n' });

            sLinesPreformat = new List<string>();

            foreach (string sLine in splitedCommentPreformat)
            {
                if (sLine.Length > 12)
                {
                    if (sLine.Substring(0, 7) == "http://" || sLine.Substring(0, 8) == "https://")
                    {
                        string response = "<a href='" + sLine.Replace("'", "&#39;") + "' target='_blank'>" + sLine + "</a>";

                        sLinesPreformat.Add(response);
                        continue;
                    }
                }

                sLinesPreformat.Add(sLine);
            }

            // Words are rejoined with newlines instead of spaces, which HTML renders as white
            // space.
            return sLinesPreformat.Aggregate((i, j) => i.Trim(new char[] { ' ', '\n' }) + "\n" + j);
        }
    }
}
