/*
 * Builds a user badge: initials from UserName, and two palette colors picked from UserId. Deg is a
 * counter that ChangeDeg advances by one per call, re-rendering each time. Dispose releases any
 * Timer assigned to the Timer property.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TaskManager.API.Client.Components
{
    public class UserIconBase : ComponentBase,IDisposable
    {

        /// <summary>
        /// Palette indexed by UserId; its length is used below as the modulus for both color
        /// lookups.
        /// </summary>
        private string[] colors = { "#81a5fc", "#b5cfff", "#7d41e8", "#faf2aa", "#ccffdb", "#f063f2", "#f56362", "#d15462", "#ff4792", "#fa54ff", "#b0e04c", "#6f46eb", "#38b1ff", "#8af553", "#ffa8f4", "#da5af2", "#ccffab", "#ff8fa7", "#3dff78", "#87f279", "#9afcfb", "#7ef7b3", "#f0dd7f", "#7f66ff", "#ff6e73", "#7738cf", "#f1fa70", "#B64477", "#8CADD7", "#F0CE8A", "#FB2DF5", "#C8A631", "#2836F4", "#2DF474", "#92814D", "#92E4C6", "#65FB3B", "#6B2DDB", "#35FCDA", "#6E1578", "#000642", "#2CC02E", "#AA466E", "#2262C1", "#C1D592", "#0502EA", "#7F8BCB", "#0592C4", "#133E03", "#FB4F0A", "#6BE196", "#62FCAB", "#34545C", "#9D2E5D", "#F8E504", "#C8A38D", "#ED0DBB", "#230203", "#1E927B", "#86D6A7", "#EF5481", "#58D2DD", "#DE7989", "#284C37", "#FA043F", "#CDFF5A", "#FED688", "#FBA2B2", "#FF534D", "#81AF64", "#4831B4", "#51C8E4", "#8F2CA1", "#C6D223", "#7EAD65", "#844118", "#F89A81", "#A85007", "#92518C", "#EA53AA", "#C993CD", "#E752FB", "#BD13C0", "#AB6B1F", "#9EF934", "#B33E90", "#AE5E1A", "#A615DE", "#501CB6", "#E5EB01", "#C0E357", "#5C057E", "#67A7AC", "#C9337F", "#9ACD49", "#C240B1", "#6853EB", "#9C0689", "#426ACE", "#0EE285", "#2138AF", "#9EF565", "#204BB8", "#AD9BEB", "#CE2A97", "#3525FE", "#EDDC51", "#888E7F", "#398D44", "#8EB039", "#EA145E", "#5FC9FB", "#ACBDC3", "#4E4C11", "#D74F26", "#230ECC", "#B6CB63", "#4D1BB6", "#A45F49", "#62D2F5", "#3AAD8C", "#73CEEA", "#C6934D", "#357498", "#DBD954", "#063882", "#042D84", "#E0056E", "#471227", "#D779F9", "#36FB79", "#77A13E", "#80F385", "#9E7C5A", "#E4274E", "#45ABB4", "#E1138A", "#2A851C", "#F84DC9", "#84E182", "#E06E7F", "#40DDE1", "#8794E6", "#DC79C4", "#15E3EF", "#7B26A2", "#CA540D", "#3468E2", "#0CF0AB", "#91CBC3", "#268195", "#364575", "#12B38C", "#FAA41F", "#EE413F", "#C87704", "#F26F5E", "#05E471", "#ECCED7", "#E2FF61", "#4B04BA", "#27E335", "#5C899F", "#7D209D", "#72C112", "#8D8061", "#F9E3C8", "#284EAF", "#843115", "#ADB1BE", "#5C0889", "#A65393", "#6FDA34", "#3B8B0E", "#9D70BC", "#15DDFD", "#064651", "#0426D6", "#3A9EEA", "#7BBFF8", "#56F0BC", "#EAD2EF", "#EF2109", "#D053AA", "#CB04AB", "#1BC244", "#80FAFE", "#A05BB2", "#CA4761", "#36BC8A", "#6E4896", "#F63C6B", "#58C38B", "#305AAE", "#53E914", "#D3979C", "#FE6089", "#258195", "#84C4F8", "#A36FD4", "#9C4F27", "#BD129E", "#CA421A", "#7A4C33", "#4FCF86", "#9A3B4E", "#E1778E", "#F135CB", "#7840A3", "#F47089", "#DC3DFA", "#0755D5", "#E652CE", "#8C1B2C", "#A71BF1", "#7B3E18", "#53CF6C", "#A7423B", "#CC2839", "#710C0E", "#2893AF", "#74955C", "#78139B", "#6881CB", "#597568", "#81D865", "#699C4F", "#598DCC", "#02AE41", "#E4E56C", "#3189C0", "#FCD20E", "#9A6E1D", "#B13B5C", "#F97D17", "#B3EA6A", "#3B9C21", "#8FE122", "#9A906A", "#68f2ba", "#dfe831", "#d2ffa3", "#b47ddb", "#c0d645", "#95aaed", "#80FF0E", "#5efff0", "#ffd6d4", "#de7a2f", "#f7c76a" };
        [Parameter]
        public int UserId { get; set; }
        [Parameter]
        public bool IsBillable { get; set; }
        [Parameter]
        public EventCallback<bool> IsBillableChanged { get; set; }

        [Parameter]
        public string UserName { get; set; }

        public Timer Timer { get; set; }

        public int Deg { get; set; } = 135;

        public string GetInitials()
        {
            // UserName must not be null, since Split runs outside the try.
            string[] names = UserName.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

            try
            {
                // First letters of the first two space-separated words, upper-cased: "first
                // second" gives "FS". A single word throws IndexOutOfRangeException, which is
                // caught and yields "".
                return (names[0][0].ToString() + names[1][0].ToString()).ToUpper();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// For a non-negative UserId this works out to UserId modulo the palette length L. Ids up
        /// to L-3 are used directly, and larger ones wrap, so UserId L+5 gives index 5. A negative
        /// UserId gives a negative index.
        /// </summary>
        public string GetSubmitterColor1()
        {
            int i;

            if (UserId > colors.Length - 3)
                i = UserId % (colors.Length);
            else
                i = UserId;

            return colors[i];
        }

        /// <summary>
        /// Walks the palette backwards, using (L - UserId) modulo L, where L is the palette length.
        /// UserId 0 gives 0, and UserId 1 gives L-1. UserId 3 up to L uses L - UserId directly.
        /// UserId L+2 makes the difference -2, and the second branch turns that into L-2.
        /// </summary>
        public string GetSubmitterColor2()
        {
            int i;

            if ((colors.Length) - UserId > colors.Length - 3)
                i = ((colors.Length) - UserId) % (colors.Length);
            else if ((colors.Length) - UserId < 0)
                i = (((colors.Length) - UserId) % colors.Length + colors.Length) % colors.Length;
            else
                i = ((colors.Length) - UserId);

            return colors[i];
        }

        public async Task ChangeDeg()
        {

            // The counter cycles 1 to 1000: once Deg reaches 1000 it resets to 1 without the
            // delay, and otherwise it steps by one after a 1 ms wait.
            if (Deg >= 1000)
            {
                Deg = 1;
            }
            else
            {
                Deg++;
                await Task.Delay(1);
            }
            StateHasChanged();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Forces one extra render right after the first one.
                await InvokeAsync(() => StateHasChanged());
            }
        }

        public void Dispose()
        {
            Timer?.Dispose();
        }
    }
}
