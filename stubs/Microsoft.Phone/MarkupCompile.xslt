<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in for the phone SDK's markup compiler: writes a XAML file's partial class. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml">
  <xsl:output method="text" />
  <xsl:param name="uri" />

  <xsl:template match="/*">
    <xsl:text>namespace </xsl:text><xsl:value-of select="substring-before(@x:Class, '.')" />
    <xsl:text>&#10;{&#10;    public partial class </xsl:text><xsl:value-of select="substring-after(@x:Class, '.')" />
    <xsl:text>&#10;    {&#10;</xsl:text>
    <xsl:for-each select="//*[@x:Name]">
      <xsl:text>        internal </xsl:text><xsl:apply-templates select="." mode="type" />
      <xsl:value-of select="concat(' ', @x:Name, ';&#10;')" />
    </xsl:for-each>
    <xsl:text>&#10;        public void InitializeComponent()&#10;        {&#10;</xsl:text>
    <xsl:text>            System.Windows.Application.LoadComponent(this, new System.Uri("</xsl:text>
    <xsl:value-of select="$uri" /><xsl:text>", System.UriKind.Relative));&#10;</xsl:text>
    <xsl:for-each select="//*[@x:Name]">
      <xsl:value-of select="concat('            ', @x:Name, ' = (')" />
      <xsl:apply-templates select="." mode="type" />
      <xsl:text>)FindName("</xsl:text><xsl:value-of select="@x:Name" /><xsl:text>");&#10;</xsl:text>
    </xsl:for-each>
    <xsl:text>        }&#10;    }&#10;}&#10;</xsl:text>
  </xsl:template>

  <!-- An element's CLR type: a clr-namespace prefix names its namespace, the default one is
       System.Windows.Controls. -->
  <xsl:template match="*" mode="type">
    <xsl:choose>
      <xsl:when test="starts-with(namespace-uri(), 'clr-namespace:')">
        <xsl:value-of select="substring-before(substring-after(namespace-uri(), 'clr-namespace:'), ';')" />
      </xsl:when>
      <xsl:otherwise>System.Windows.Controls</xsl:otherwise>
    </xsl:choose>
    <xsl:text>.</xsl:text><xsl:value-of select="local-name()" />
  </xsl:template>
</xsl:stylesheet>
