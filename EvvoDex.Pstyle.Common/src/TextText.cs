/*
 * Holds a text string on top of ObjectBase in the same pattern as the stretch setting. The setter
 * brackets real changes with BeginUpdate and EndUpdate(true), and Clone goes through the protected
 * copy constructor. A version stamp and the Text value are written and read back under fixed keys.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Security;
using EvvoDex.Core.Common;

namespace EvvoDex.Pstyle.Common
{
    /// <summary>テキスト情報</summary>
    [Serializable()]
    public class TextText : ObjectBase
    {
        #region プロパティ

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                // String != compares values ordinally, so assigning equal text skips the update.
                // Setting null while the text is empty counts as a change.
                if (value != _text)
                {
                    BeginUpdate();
                    _text = value;
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// Starts empty rather than null, though the setter still accepts null.
        /// </summary>
        private string _text = string.Empty;

        #endregion


        #region コンストラクタ

        public TextText() : base() 
        { 

        }

        protected TextText( TextText source ) :base( source )
        {
            // Shares the immutable string reference and skips the setter, so no update bracket
            // runs during the copy.
            _text = source.Text;
        }

        public virtual TextText Clone()
        {
            return new TextText( this );
        }

        #endregion

        #region ISerializable

        /// <summary>バージョン</summary>
        public Version CurrentVersion { get { return new Version( 1, 0 ); } }

        /// <summary>逆シリアル化コンストラクタ</summary>
        protected TextText( SerializationInfo info, StreamingContext context ) :
            base( info, context )
        {
            try
            {
                Version version = (Version)info.GetValue( "TextText_Version", typeof( Version ) );

                // 1.0
                if ( version >= new Version( 1, 0 ) )
                {
                    // Goes through the setter, so stored text that differs from the empty default,
                    // including null, runs an update cycle.
                    this.Text = (String)info.GetValue( "Text", typeof( String ) );
                }
            }
            catch ( SerializationException ex )
            {
                Console.WriteLine( "Failed to serialize. Reason: " + ex.Message );
                throw;
            }
        }

        /// <summary>シリアル化メソッド</summary>
        [ SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            try
            {
                info.AddValue( "TextText_Version", this.CurrentVersion );

                // A null Text is stored as null and read back as null.
                info.AddValue( "Text", this.Text );
            }
            catch ( SerializationException ex )
            {
                Console.WriteLine( "Failed to serialize. Reason: " + ex.Message );
                throw;
            }
        }

        #endregion
    }
}
