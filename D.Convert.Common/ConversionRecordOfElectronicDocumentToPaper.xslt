<?xml version="1.0" encoding="utf-8"?>
<!-- The record of a conversion from electronic to paper form as text: each element's name and value, one a line. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="UTF-8"/>
  <xsl:template match="/">
    <xsl:text>Záznam o zaručenej konverzii z elektronickej podoby do listinnej podoby&#10;</xsl:text>
    <xsl:apply-templates select="*/*"/>
  </xsl:template>
  <xsl:template match="*">
    <xsl:value-of select="local-name()"/>
    <xsl:text>: </xsl:text>
    <xsl:if test="not(*)"><xsl:value-of select="."/></xsl:if>
    <xsl:text>&#10;</xsl:text>
    <xsl:apply-templates select="*"/>
  </xsl:template>
</xsl:stylesheet>
