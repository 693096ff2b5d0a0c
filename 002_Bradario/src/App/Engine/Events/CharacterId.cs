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
        private static Character[] characters = new Character[0];

        /// <summary>
        /// Reads records such as {"id": 1, "name": "…", "costume": 1}, where costume is the id of
        /// the character's default costume.
        /// </summary>
        public static void Load(Stream input)
        {
            var all = new List<Character>();
            foreach (JsonValue record in Datasheet.Records(input))
            {
                all.Add(new Character(record["id"], record["name"], record["costume"]));
            }
            characters = all.ToArray();
        }

        public static Character GetDefault()
        {
            return characters[0];
        }

        /// <summary>
        /// The character with the id, or null.
        /// </summary>
        public static Character FindById(int id)
        {
            foreach (Character character in characters)
            {
                if (character.Id == id)
                {
                    return character;
                }
            }
            return null;
        }
    }
}
