/*
 * Fetches orders and word lists from the configured web service over GET and turns the JSON
 * replies into model objects with Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace OnlinePrinting.Classes
{
    public class Parser
    {
        public static async Task<OrderJSNClass> ParseOrdersAsync()
        {

            try
            {

                // The query text is appended to the configured URL directly, with no separator
                // added.
                var orders = await Functions.SendAndReceiveGET(OnlinePrinting.ConfigJSON.URL + "function=orders");

                // Automatically does the mapping btw. json <-> model class


                OrderJSNClass myDeserializedClass = JsonConvert.DeserializeObject<OrderJSNClass>(orders);

                return myDeserializedClass;
            }
            catch (Exception)
            {
                // Any failure, whether network or malformed JSON, comes back as null, so callers
                // must check before use.
                return null;
            }


        }
        public static async Task<WordsJSNClass> ParsewordsAsync()
        {

            try
            {

                var words = await Functions.SendAndReceiveGET(OnlinePrinting.ConfigJSON.URL + "function=words");

                // Automatically does the mapping btw. json <-> model class


                WordsJSNClass myDeserializedClass = JsonConvert.DeserializeObject<WordsJSNClass>(words);

                return myDeserializedClass;
            }
            catch (Exception)
            {
                // Same null-on-failure rule as the orders request.
                return null;
            }


        }
    }
}
