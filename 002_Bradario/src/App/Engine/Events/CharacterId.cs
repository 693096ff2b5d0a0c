using System.Collections.Generic;
using System.IO;
using Collections;
using Errors;

namespace App.Engine.Events
{
    /// <summary>
    /// The character datasheet; the first character is the one a new game starts with.
    /// </summary>
    public static class CharacterId
    {
        private static t[] characters = new t[0];

        /// <summary>
        /// Reads records such as {"id": 1, "name": "…", "costume": 1}, where costume is the id of
        /// the character's default costume.
        /// </summary>
        public static void A(Stream input)
        {
            var all = new List<t>();
            foreach (JsonValue record in Datasheet.Records(input))
            {
                all.Add(new t(record["id"], record["name"], record["costume"]));
            }
            characters = all.ToArray();
        }

        public static t A()
        {
            return characters[0];
        }

        /// <summary>
        /// The character with the id, or null.
        /// </summary>
        public static t A(int id)
        {
            foreach (t character in characters)
            {
                if (character.buq == id)
                {
                    return character;
                }
            }
            return null;
        }
    }
}
