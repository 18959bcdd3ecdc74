/*
 * Holds one text stretch setting on top of ObjectBase, whose BeginUpdate and EndUpdate pair
 * brackets each real change. Clone builds copies through the protected copy constructor.
 * GetObjectData writes a version stamp and the Type value under fixed keys, and the
 * deserialization constructor reads them back.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Security;
using EvvoDex.Core.Common;

namespace EvvoDex.Pstyle.Common
{
    /// <summary>引き延ばし文字情報</summary>
    [Serializable()]
    public class TextStretch : ObjectBase
    {
        #region プロパティ

        /// <summary>引き延ばし文字種類</summary>
        private StretchType _type = StretchType.InDependFrame;
        public StretchType Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Assigning the current value is a no-op, so BeginUpdate and EndUpdate are
                // skipped.
                if (value != _type)
                {
                    BeginUpdate();
                    _type = value;
                    EndUpdate(true);
                }
            }
        }

        #endregion


        #region コンストラクタ

        public TextStretch() : base() 
        { 

        }

        protected TextStretch( TextStretch source ) :base( source )
        {
            // Copies the field directly, bypassing the setter, so no update bracket runs while the
            // copy is built.
            _type = source.Type;
        }

        public virtual TextStretch Clone()
        {
            return new TextStretch( this );
        }

        #endregion

        #region ISerializable

        /// <summary>バージョン</summary>
        public Version CurrentVersion { get { return new Version( 1, 0 ); } }

        /// <summary>逆シリアル化コンストラクタ</summary>
        protected TextStretch( SerializationInfo info, StreamingContext context ) :
            base( info, context )
        {
            try
            {
                // A stream without the "TextStretch_Version" key makes GetValue throw
                // SerializationException, which is caught below.
                Version version = (Version)info.GetValue( "TextStretch_Version", typeof( Version ) );

                // 1.0
                if ( version >= new Version( 1, 0 ) )
                {
                    // Goes through the setter, so a stored value other than the InDependFrame
                    // default runs BeginUpdate and EndUpdate during deserialization.
                    this.Type = (StretchType)info.GetValue( "Type", typeof( StretchType ) );
                }
            }
            catch ( SerializationException ex )
            {
                Console.WriteLine( "Failed to serialize. Reason: " + ex.Message );
                // A bare throw keeps the original stack trace, so deserialization still fails
                // after the message is logged.
                throw;
            }
        }

        /// <summary>シリアル化メソッド</summary>
        [ SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            try
            {
                // These key names must match the ones read in the deserialization constructor.
                info.AddValue( "TextStretch_Version", this.CurrentVersion );

                info.AddValue( "Type", this.Type );
            }
            catch ( SerializationException ex )
            {
                Console.WriteLine( "Failed to serialize. Reason: " + ex.Message );
                throw;
            }
        }

        #endregion
    }

    /// <summary>引き延ばし文字種類</summary>
    [Serializable()]
    public enum StretchType
    {
        /// <summary>枠に依存しない</summary>
        InDependFrame,
        /// <summary>枠の幅に依存する</summary>
        WidthFrame,
    }

}
