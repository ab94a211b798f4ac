/*
 * Builds, on the first read of GrainDirectionList, a static map from the None, Horizontal and
 * Vertical grain directions to display text from the "GrainDirectionDictionary" section of
 * LorraniaGUILanguage. Every later read returns that same map.
 */
namespace Lorrania.Client.Dictionary
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects.Enums;
    using Lorrania.Resources;

    /// <summary>
    /// Provides messages for the LanguageResources.
    /// </summary>
    public class GrainDirectionTypeDictionary
    {
        /// <summary>
        /// Null until GrainDirectionList is first read. After that it holds the cached map that
        /// every caller shares, so the text is looked up only once.
        /// </summary>
        private static Dictionary<GrainDirectionType, string> _grainDirections;

        /// <summary>
        /// The Grain Direction List.
        /// </summary>
        public static Dictionary<GrainDirectionType, string> GrainDirectionList
        {
            get
            {
                if (_grainDirections == null)
                {
                    _grainDirections = new Dictionary<GrainDirectionType, string>();
                    // Dictionary.Add throws on a repeated key, so each enum value must be added
                    // exactly once.
                    _grainDirections.Add(GrainDirectionType.None, LorraniaGUILanguage.GetGUIText("GrainDirectionDictionary", "None"));
                    _grainDirections.Add(GrainDirectionType.Horizontal, LorraniaGUILanguage.GetGUIText("GrainDirectionDictionary", "Horizontal"));
                    _grainDirections.Add(GrainDirectionType.Vertical, LorraniaGUILanguage.GetGUIText("GrainDirectionDictionary", "Vertical"));                    
                }

                return _grainDirections;
            }
        }       
    }
}
