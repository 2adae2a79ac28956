/*
 * Groups four optional integers and a meta_path string as public fields rather than properties, so
 * code that reflects over properties alone will not find them.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class add_metaParam
    {
        public int? softid;

        public int? item_id;

        public int? meta_id;

        public int? file_length;

        public string meta_path;
    }
}
