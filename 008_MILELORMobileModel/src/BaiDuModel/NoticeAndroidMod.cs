/*
 * Holds the fields of an Android notice message, plus a nested object with two free-form custom
 * keys. The three constructors fill a growing subset of title, description and custom content.
 * Every other field stays null until it is set through its property.
 */
namespace MILELOR.Mobile.Model.BaiDuModel
{
    public class NoticeAndroidMod
    {
        public NoticeAndroidMod(string description)
        {
            this.description = description;
        }

        /// <summary>
        /// Adds title to what the one-argument form sets; custom_content stays null here.
        /// </summary>
        public NoticeAndroidMod(string title, string description)
        {
            this.description = description;
            this.title = title;
        }

        public NoticeAndroidMod(string title, string description, CustomContentValue custom_content)
        {
            this.description = description;
            this.title = title;
            this.custom_content = custom_content;
        }
        public string title { get; set; }
        public string description { get; set; }
        /// <summary>
        /// None of these options has a default or is set by any constructor, so each one reads null
        /// unless a caller assigns it.
        /// </summary>
        public string notification_builder_id { get; set; }
        public string notification_basic_style { get; set; }
        public string open_type { get; set; }
        public string url { get; set; }
        public string pkg_content { get; set; }
        public CustomContentValue custom_content { get; set; }

    }


    /// <summary>
    /// Both keys start null and are carried as plain strings inside custom_content.
    /// </summary>
    public class CustomContentValue
    {
        public string android_key1
        {
            get;
            set;
        }
        public string android_key2
        {
            get;
            set;
        }
    }

}
